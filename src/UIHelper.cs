using UnityEngine;

public class UIHelper : MonoBehaviour
{
    /// <summary>
    /// Opens the game's store page for rating.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}

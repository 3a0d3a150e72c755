using UnityEngine;

/// <summary>
/// Shows the assigned object when Escape, which is also the Android Back button, is pressed; it
/// never hides it again.
/// </summary>
public class EscapeKeyHandler : MonoBehaviour
{
    public GameObject objectToEnable;
    void Update()
    {
        // Check if Back was pressed this frame
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (objectToEnable)
            {
                objectToEnable.SetActive(true);
            }
        }

    }
}

/*
 * Base class for a level objective. It announces being triggered or completed through two static
 * events, passing its own game object, so a listener hears these from every objective in the
 * scene.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour
{
    public static event System.Action<GameObject> Objective_triggered;
    public static event System.Action<GameObject> Objective_Complete;
    public bool isLastObjective= false;
    public bool destroyOnAchievement = true;
    public string ObjectiveText = "test objective text";


    // Use this for initialization
    void Start()
    {
        Debug.Log("LevelObject Start() called");
    }
    public void TriggerEnter( GameObject thisObject)
    {
        if ( Objective_triggered != null)
        {
                Objective_triggered(this.gameObject);
        }
    }
    public void ObjectiveCompleted()
    {
        Debug.Log("LevelObject --> ObjectiveCompleted()");
        if (Objective_Complete != null)
        {
            Objective_Complete(this.gameObject);
        }
    }
}

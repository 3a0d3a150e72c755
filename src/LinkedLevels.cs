/*
 * A level whose objectives are tracked in child order: each completion advances an index into the
 * objectives, and the one marked last completes the level.
 */
using UnityEngine;

public class LinkedLevels : Level{
    GameObject currentNode;
    int currentNodeIndex = 0;
    // Use this for initialization
    protected override void Start () {
        Debug.Log("LinkedLevels --> Start ()");
        base.Start();
    }
    
    // Update is called once per frame
    void Update () {
		
	}

    protected override void objectiveCallBack(GameObject obj)
    {
        Debug.Log("LinkedLevels--> objectiveCallBack objective:" + obj.name);
        LevelObject m_objective = obj.GetComponent<LevelObject>();
        if (m_objective.isLastObjective)
        {
            Debug.Log("LinkedLevels --> Last objective");
            // -1 marks the chain as finished, so getCurrentObjective returns null from then on.
            currentNodeIndex = -1;
            base.levelCompleted();
        }
        else
        {
            currentNodeIndex++;
        }
        base.objectiveCallBack(obj);
    }
    public  GameObject getCurrentObjective()
    {
        Debug.Log("Current Index Value" + currentNodeIndex);
        // Example: with three objectives, after the first is completed the index is 1 and the
        // second child is returned.
        if (currentNodeIndex >= 0 && objectives[currentNodeIndex] != null)
        {
            return objectives[currentNodeIndex];
        }
        
            return null;
    }
}

/*
 * An objective met by pushing a set number of tagged blocks into its trigger. Each such block is
 * destroyed and counted down. At zero, it turns on the next object, closes its own trigger, hides
 * the first child's children and reports completion. Until then, any other trigger entry reports
 * it as triggered.
 */
using UnityEngine;

public class RemoveIceObjective : LevelObject
{
    public int NumberOFBlockToRemove=0;
    public int TotalBlocks;
    public string blockTagToRemove = "block";
    public string areaName = "Area 1";
    public string nextAreaName = "Area 2";
    public GameObject next;
    // Use this for initialization
    void Start()
    {
        TotalBlocks = NumberOFBlockToRemove;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider collidedObject)
    {
        // Example: with 3 blocks to remove, the third block brings the count to 0 and completes in
        // that same call; a count set to 0 completes on the first entry of anything.
        if (NumberOFBlockToRemove > 0 && collidedObject.tag == blockTagToRemove)
        {
            NumberOFBlockToRemove--;
            Destroy(collidedObject.gameObject);
        }
        if (NumberOFBlockToRemove == 0 )
        {
            Debug.Log("RemoveIceObjective --> calling base.ObjectiveCompleted()");
            if (next != null)
            {
                next.SetActive(true);
            }
            // Turning off the collider stops later entries from completing the objective again.
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject areaToRemove = this.gameObject.transform.GetChild(0).gameObject;
            for (int i = 0; i < areaToRemove.transform.childCount; ++i) {
                Debug.Log("child name:" + areaToRemove.name);
                areaToRemove.transform.GetChild(i).gameObject.SetActive(false);
            }
            base.ObjectiveCompleted();
        }
        else
        {
            TriggerEnter(this.gameObject);
        }
    }
}

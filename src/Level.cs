/*
 * Base class for a level whose objectives are its direct child objects, gathered in hierarchy
 * order at Start. While enabled, it listens to LevelObject's static objective-completed event,
 * which every objective in the scene raises. Derived levels decide when to call levelCompleted,
 * which raises the static levelCompletedEvent.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
    public class Level : MonoBehaviour
    {
        public GameObject[] objectives;
        public static event System.Action<GameObject> levelCompletedEvent;
        // Use this for initialization
        protected virtual void Start()
        {
            Debug.Log("Level--> Start ()");
            initilize();
        }
        void OnEnable()
        {
            LevelObject.Objective_Complete += objectiveCallBack;
        }
        void initilize()
        {
            Debug.Log("Levels Are being initilized");
            // Rebuilt from the children, so any objectives assigned in the inspector are replaced.
            objectives = new GameObject[this.transform.childCount];
            for (int i = 0; i < this.transform.childCount; i++)
            {
                objectives[i] = this.transform.GetChild(i).gameObject;
            }
        }

        void Update()
        {

        }

        protected virtual void objectiveCallBack(GameObject obj)
        {
            Debug.Log("Level--> objectiveCallBack ");
            LevelObject m_objective = obj.GetComponent<LevelObject>();
            if (m_objective.destroyOnAchievement)
            {
                Debug.Log("now Destroy the objective");
            }

        }

        /// <summary>
        /// levelCompletedEvent is static, so a single subscriber such as LevelManager hears
        /// completions from every level.
        /// </summary>
        protected virtual void levelCompleted()
        {
            CcClass.post_show_inter(2, 1);
            if (levelCompletedEvent != null)
            {
                levelCompletedEvent(this.gameObject);
            }
        }

        void OnDisable()
        {
            LevelObject.Objective_Complete -= objectiveCallBack;
        }

    }

using UnityEngine;

public class NoBalance : MonoBehaviour {

    public GameObject image;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Touching the terrain or floor by name shows the image, for example a fail notice.
    /// </summary>
    void OnCollisionEnter(Collision cl)
    {
        if (cl.gameObject.name == "Terrain" || cl.gameObject.name=="floor")
        {
            image.SetActive(true);
            print("oncollision");
        }
    }

    public void onexit()
    {
        image.gameObject.SetActive(false);
    }
}

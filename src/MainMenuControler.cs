/*
 * Handles the main menu buttons. The exit panel opens on Escape or OnExit, closes on OnNo, and
 * OnYes quits the app. The rate and more-apps buttons open store links built from the app
 * identifier and company name. OnPlayMode and SelectSteer both show the Loading object and load
 * the LevelSelection scene. OnPlayMode first calls CcClass.post_show_inter.
 */
using UnityEngine;

public class MainMenuControler : MonoBehaviour
{

    public AudioClip audio;
    public GameObject Exit;
    public GameObject steerSelection;
	public GameObject Loading;
    int mode;

    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {
        // NeverSleep keeps the device screen on while this menu runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }



    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held. Turning the panel on again has no further
        // effect.
        if (Input.GetKey(KeyCode.Escape))
        {
            Exit.SetActive(true);

        }
    }

    public void OnExit()
    {

        Exit.SetActive(true);
    }

    public void OnYes()
    {
        Application.Quit();
    }

    public void OnRateUs()
    {
        // The market scheme opens the Android Play Store page for this app's package identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void OnMoreApps()
    {
        Application.OpenURL("market://search?q=pub:" + Application.companyName);
    }

    public void OnNo()
    {
        Exit.SetActive(false);
    }

    public void OnPlayMode(int no)
    {
        CcClass.post_show_inter(1, 1);
        Loading.SetActive(true);
        Application.LoadLevel("LevelSelection");

    }

    public void OnButtonSound()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(audio);
    }

    public void SelectSteer(int no)
    {
        Loading.SetActive(true);
        Application.LoadLevel("LevelSelection");
    }
}

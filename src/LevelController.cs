/*
 * Runs the level selection screen. Start reads the unlocked-level count from PlayerPrefs, writes
 * 10 on first run, and hides the first child (the overlay) of each of the first ten level buttons.
 * A button press goes to OnLevelSelect with a 1-based number. It puts the previous button's sprite
 * back, shows the pressed button's hover sprite, and calls OnPlay straight away. OnPlay turns that
 * number into the LevelNo and "repeat" values the GamePlay scene reads, then loads that scene. The
 * field lastno carries the chosen number from one call to the next.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {

    int lastno;
    public GameObject Levels;
	public GameObject Loading;
	public AudioClip buttonaudio;
    public Sprite[] HoverImgs;
    Sprite NormelImg;
	// Use this for initialization
	void Awake () {
	
	}
	void Start () {
        lastno = 0;
            int levels = PlayerPrefs.GetInt("UnlockLevels");
        NormelImg = Levels.transform.GetChild(0).gameObject.GetComponent<Image>().sprite;
        if (levels == 0)
        {
            PlayerPrefs.SetInt("UnlockLevels", 10);
        }
            levels = 10;
        for (int i = 0; i <levels; i++)
        {

            Levels.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void OnLevelSelect(int no)
    {
        // A button is accepted only while its overlay child is inactive.
        if (!Levels.transform.GetChild(no - 1).GetChild(0).gameObject.activeInHierarchy)
        {
			Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
            // lastno holds a 1-based number, so it is lowered to get a child index. On the first
            // press it is 0 and stays 0, which points back at child 0, the button NormelImg was
            // first taken from.
            if(lastno!=0)
            lastno--;
            Levels.transform.GetChild(lastno).gameObject.GetComponent<Image>().sprite = NormelImg;
            // The pressed button's own sprite is saved before it is overwritten, so the next press
            // can restore it.
            NormelImg = Levels.transform.GetChild(no-1).gameObject.GetComponent<Image>().sprite;
            Levels.transform.GetChild(no - 1).gameObject.GetComponent<Image>().sprite = HoverImgs[no - 1];
            lastno = no;
            OnPlay();
        }
    }
    public void OnPlay()
    {
        print(lastno);
        if (lastno!=0)
        {
            Loading.SetActive(true);
			Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
            // Buttons 7 to 10 reuse scenes 2, 6, 4 and 3 and set repeat to 1. For example, button
            // 9 stores LevelNo 4 with repeat 1. Buttons 1 to 6 store their own number with repeat
            // 0.
            if (lastno == 7)
            {
                lastno = 2;
                PlayerPrefs.SetInt("repeat", 1);
            }

            else if (lastno == 8)
            {
                lastno = 6;
                PlayerPrefs.SetInt("repeat", 1);
            }
            else if (lastno == 9)
            {
                lastno = 4;
                PlayerPrefs.SetInt("repeat", 1);
            }
            else if (lastno == 10)
            {
                lastno = 3;
                PlayerPrefs.SetInt("repeat", 1);
            }
            else
            {
                PlayerPrefs.SetInt("repeat", 0);
            }
        PlayerPrefs.SetInt("LevelNo", lastno);
        Application.LoadLevel("GamePlay");
        }
    }

   public void OnBack()
    {
        Loading.SetActive(true);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
        Application.LoadLevel("MainMenu");
    }
}

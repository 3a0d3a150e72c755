/*
 * Handles the in-game menu buttons. Each handler plays the button clip through the shared
 * Z.ZAudioManager, then toggles a panel or loads a scene. Pause freezes the game by setting
 * Time.timeScale to 0, and Resume restores it to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ui : MonoBehaviour
{

		public GameObject Pause;
		public GameObject loading;
		public GameObject Objective;

		public AudioClip buttonaudio;

		// Use this for initialization
		void Start ()
		{
		}

		// Update is called once per frame
		void Update ()
		{
		}
		
		void OnSound ()
		{
				Z.ZAudioManager.Instance.PlaySound (buttonaudio);
		}

		public void OnOK ()
		{
		
				OnSound ();
		
				Objective.SetActive (false);
		
		}
	
		public void OnPause ()
		{
				CcClass.post_show_inter(2, 1);
				OnSound ();
				Pause.SetActive (true);
				Time.timeScale = 0f;
		}
	
		public void OnResume ()
		{
				OnSound ();
				Pause.SetActive (false);
				Time.timeScale = 1f;
		}

		public void OnHome ()
		{
				OnSound ();
				// Time.timeScale is global and survives scene loads, so each scene change resets
				// it to 1 before loading.
				Time.timeScale = 1;
				loading.SetActive (true);
				SceneManager.LoadScene ("MainMenu");
		}

		public void OnRestart ()
		{
				OnSound ();
				Time.timeScale = 1;
				loading.SetActive (true);
				SceneManager.LoadScene ("GamePlay");
		}

		public void OnNext ()
		{
				OnSound ();
				Time.timeScale = 1;
				loading.SetActive (true);
				SceneManager.LoadScene ("LevelSelection");
		}
	
}

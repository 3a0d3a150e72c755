/*
 * Pauses, resumes and ends play by changing the global time scale and turning the GameTime
 * countdown on or off. Setting GameIsPased runs the matching routine. GameOver freezes time and
 * shows the success or fail dialogue for the given state.
 */
using UnityEngine;
using Z;


public class GamePlayManager : MonoBehaviour {
    [SerializeField]
    bool _gameIsPaued;
    public GameTime _GameTime;
    public GameObject _SuccessDialouge;
    public GameObject _FailDialouge;
   public bool GameIsPased
   {
       get { return _gameIsPaued; }
       set 
       { 
           _gameIsPaued = value;
            if (_gameIsPaued)
            {
                PauseGame();
            }
            else
            {
                ResumeGame();
            }
       }
   }

    // Use this for initialization
    void Start()
    {
        // Time.timeScale is global and kept across scene loads, so a freeze left by an earlier
        // pause or game over is cleared here.
        Time.timeScale = 1;
    }
    void PauseGame()
    {
        CcClass.post_show_inter(2, 1);
        Time.timeScale = 0.0f;
        _GameTime.timeEnabled = false;
    }
    void ResumeGame()
    {
        Time.timeScale = 1;
        _GameTime.timeEnabled = true;
    }
     public void GameOver(GameOverState m_GameOverState)
     {
         CcClass.post_show_inter(3, 1);
         _GameTime.timeEnabled = false;
         Time.timeScale = 0.0f;
         if (m_GameOverState == GameOverState.Success)
         {
            _SuccessDialouge.SetActive(true);
         }
         if (m_GameOverState == GameOverState.Fail)
         {
            _FailDialouge.SetActive(true);
         }
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks this session's score and a persisted best score.
/// </summary>
public class ScoreManager : MonoBehaviour {
    public float currentScore=0;
    public float MaxScore;
    public Text scoreText;
    // Use this for initialization
	void Start () {
        UpdatePersistantScore();
        scoreText.text = currentScore.ToString();
    }
    /// <summary>
    /// To check if there is already highest score store in the memory use this function
    /// </summary>
    void UpdatePersistantScore()
    {
        MaxScore = PlayerPrefs.GetFloat("maxscore", 0);
    }
    /// <summary>
    /// Saves the best score as soon as it is exceeded, so it is kept even if the session ends
    /// early.
    /// </summary>
    public void AddScore(float score)
    {
        currentScore += score;
        if (currentScore>MaxScore)
        {
            PlayerPrefs.SetFloat("maxscore",currentScore);
            MaxScore = currentScore;
        }
        scoreText.text = currentScore.ToString();
    }
}

/*
 * Counts down the time allowed for the current level and shows it as text and as a shrinking bar.
 * When the time runs out, it reports a failed game to GamePlayManager. The limit comes from
 * secondsPerLevel, indexed by the saved level number, so Start makes sure that number is set
 * before reading it. Counting runs only while timeEnabled is true, which enabling, disabling and
 * GamePlayManager switch.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class GameTime : MonoBehaviour
{
    public float[] secondsPerLevel = { 120,130,140,150,160,170,180,190,200,210,220}; 
    public float levelTime;
    public float levelTimeRemaining;
    public bool timeEnabled = true;
    float minutes;
    float seconds;
    float hours;
    public Text timeText;
    public Image timeBar;
    public GamePlayManager _gamePlayManager;
    // Use this for initialization
    
    void Start()
    {
        // An unset key reads as 0, which would index secondsPerLevel at -1 in setLevelTime;
        // storing 1 starts fresh players at the first level.
        if (PlayerPrefs.GetInt(GameConstants.keyForLevel)==0)
        {
            PlayerPrefs.SetInt(GameConstants.keyForLevel, 1);
            PlayerPrefs.Save();
        }
        if (timeText == null)
        {
            timeText = this.gameObject.GetComponent<Text>();
        }
        setLevelTime();
    }
    void OnEnable()
    {
        timeEnabled = true;
    }

    public void AddTime(int Seconds)
    {
        levelTimeRemaining += Seconds;
    }
    void OnDisable()
    {
        timeEnabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (timeEnabled)
        {
            levelTimeRemaining -= Time.deltaTime;
        }
        // Checked only while the clock runs; GameOver stops it, so the game ends once.
        if (timeEnabled && levelTimeRemaining <= 0)
        {
            timeEnabled = false;
            _gamePlayManager.GameOver(GameOverState.Fail);
        }
        // Example: 125.5 seconds left gives minutes 2.09 and hours 0.03, so the hours part is
        // skipped and the text becomes "2:5:50", the last field being hundredths.
        calculateTimeValeus();
        string m_time = string.Empty;
        if (hours > 1)
        {
            m_time += (int)hours + ":";
        }
        if (minutes > 1)
        {
            m_time += (int)minutes + ":";
        }
        m_time += (int)seconds + ":";
        int extraseconds = FractionalPart(levelTimeRemaining);
        m_time += extraseconds; 
        timeText.text = m_time;
        ScaleBar();
    }
    int FractionalPart(double n)
    {
        // Formats with two decimals under the invariant culture so the separator is a dot, then
        // parses the digits after it: 125.5 becomes "125.50" and yields 50.
        var frac = n.ToString("0.00", CultureInfo.InvariantCulture);
        return int.Parse(frac.Substring(frac.IndexOf(".") + 1));
    }
    void calculateTimeValeus()
    {
        minutes = levelTimeRemaining / 60;
        hours = minutes / 60;
        seconds = levelTimeRemaining % 60;
    }
    void ScaleBar()
    {
        if (timeBar != null)
        {
            Vector3 scalebarr = timeBar.rectTransform.localScale;
            // The width is the remaining fraction of the full limit; for example, 60 of 120
            // seconds scales the bar to 0.5.
            scalebarr.x = levelTimeRemaining / levelTime;
            timeBar.rectTransform.localScale = scalebarr;
        }
    }
    void setLevelTime()
    {
        int currentLevel = PlayerPrefs.GetInt(GameConstants.keyForLevel);
        // Levels beyond the table keep the levelTime set in the inspector; level 3 reads
        // secondsPerLevel[2], which is 140.
        if(currentLevel<= secondsPerLevel.Length)
            levelTime = secondsPerLevel[currentLevel-1];
        levelTimeRemaining = levelTime;
        PlayerPrefs.SetInt("Time", (int)levelTime);
    }
}

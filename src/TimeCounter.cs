using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// One-second countdown that shows M:SS and shows the fail screen at zero.
/// </summary>
public class TimeCounter : MonoBehaviour
{
    public Text TimerText;
    public float Minutes; // If you change this variable, the time will change
    public float Seconds; // If you change this variable, the time will change
    bool flag = true;
    public GameObject GameFail;

    // Use this for initialization

    void Start()
    {

        StartCoroutine(Wait());
    }

    // Update is called once per frame
    void Update()
    {
        // Seconds below 10 get a leading zero. Example: 2 minutes 5 seconds shows "2:05".
        if (Seconds < 10)
        {
            TimerText.text = Minutes + ":0" + Seconds;
        }
        if (Seconds > 9)
        {
            TimerText.text = Minutes + ":" + Seconds;
        }

    }

    public void CountDown()
    {


        // At zero seconds a minute is taken off and seconds become 60, then drop to 59 right away.
        // Example: 3:00 goes to 2:59.
        if (Seconds <= 0)
        {

            MinusMinute();

            // Change Value if you use 1 Minute Instead of 60 seconds
            Seconds = 60;

        }

        if (Minutes >= 0)
        {
           
            MinusSeconds();

        }
        // When time runs out the interstitial and fail screen show and the timer stops. Otherwise
        // Start() runs again to schedule the next tick.
        if (Minutes <= 0 && Seconds <= 0)
        {
            CcClass.post_show_inter(2, 1);
            GameFail.SetActive(true);
            StopTimer();

        }
        else
        {
            Start();
        }

        // This only clears flag, and nothing reads it anywhere.
        if (Minutes == 3 && Seconds <= 30 && flag)
        {
            flag = false;
        }

    }

    public void MinusMinute()
    {
        Minutes--;
    }

    public void MinusSeconds()
    {
        Seconds--;
    }

    /// <summary>
    /// Each call waits one second and then ticks once. CountDown chains the next wait, so a Seconds
    /// value of 0 with Minutes 0 ends the chain.
    /// </summary>
    public IEnumerator Wait()
    {
        // Example creation of Time Variable to pause for 1 second
        // before resuming script activities
        yield return new WaitForSeconds(1);

        CountDown();
    }

    public void StopTimer()
    {
        Seconds = 0;
        Minutes = 0; // Setting the values to zero effectively stops the Timer
    }
}

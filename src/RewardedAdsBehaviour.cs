using System;
using Z;

/// <summary>
/// Rewarded video ads: the loaded flag, ShowVideo, and one event for each way a video ends or starts.
/// </summary>
public class RewardedAdsBehaviour : AdsBehaviour
{
    public bool _VideoIsLoaded;
    public event Action VideoStartedEvent;
    public event Action VideoFinishedEvent;
    public event Action VideoSkippedEvent;
    public event Action VideoFailedEvent;

    public virtual void ShowVideo()
    {
    }

    protected void VideoStartedPlaying()
    {
        if (VideoStartedEvent != null)
        {
            VideoStartedEvent();
        }
    }

    protected void VideoFinishedPlaying()
    {
        if (VideoFinishedEvent != null)
        {
            VideoFinishedEvent();
        }
    }

    protected void VideoSkipped()
    {
        if (VideoSkippedEvent != null)
        {
            VideoSkippedEvent();
        }
    }

    protected void VideoFailedPlaying()
    {
        if (VideoFailedEvent != null)
        {
            VideoFailedEvent();
        }
    }
}

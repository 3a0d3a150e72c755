/*
 * Each time this object is enabled, starts a coroutine that waits until the end of that frame and
 * then asks ZAudioManager to play _PlayOnStart as music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Z;

public class BackGroundAudioHelper : MonoBehaviour
{
    public AudioClip _PlayOnStart;
    // Use this for initialization
    void OnEnable()
    {
        StartCoroutine(play());
    }

    IEnumerator play()
    {
        yield return new WaitForEndOfFrame();
        ZAudioManager.Instance.PlayMusic(_PlayOnStart);
        Debug.Log("playing BG Sound");
    }
}

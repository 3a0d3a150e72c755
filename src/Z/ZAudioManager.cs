/*
 * Plays music and one-shot sounds on two separate AudioSources held by one singleton object. Awake
 * adds whichever source was left unassigned, so both play methods need Awake to have run or the
 * sources set beforehand. PlayMusic replaces the current track and loops it, while PlaySound
 * layers each clip over whatever is already sounding.
 */
using UnityEngine;

namespace Z
{
    /// <summary>
    /// Plays the looping music and the one-shot sounds, each on its own AudioSource.
    /// </summary>
    public class ZAudioManager : Singleton<ZAudioManager>
    {
        public AudioSource musicSource;
        public AudioSource soundSource;

        void Awake()
        {
            if (musicSource == null)
            {
                musicSource = gameObject.AddComponent<AudioSource>();
            }
            if (soundSource == null)
            {
                soundSource = gameObject.AddComponent<AudioSource>();
            }
        }

        public void PlayMusic(AudioClip clip)
        {
            musicSource.clip = clip;
            musicSource.loop = true;
            musicSource.Play();
        }

        public void PlaySound(AudioClip clip)
        {
            soundSource.PlayOneShot(clip);
        }
    }
}

/*
 * Picks two clips in Start according to LevelLoader.LanguageString, then alternates between them
 * on each Play call, first clip first.
 */
using UnityEngine;

public class L10_InitForeignSound : MonoBehaviour
{

    public bool PlayOnStart;
    public AudioClip SoundUA;
    public AudioClip SoundRU;
    public AudioClip SoundEN;

    public AudioClip SoundUA2;
    public AudioClip SoundRU2;
    public AudioClip SoundEN2;

    AudioClip ac1;
    AudioClip ac2;

    bool State;

    public void Play()
    {
        if (State)
            GetComponent<AudioSource>().clip = ac2;
        else
            GetComponent<AudioSource>().clip = ac1;

        State = !State;
        GetComponent<AudioSource>().Play();
    }

	void Start ()
    {
        // For "ua", "ru" or "en" with a non-null first clip, that language's pair is used. Any
        // other string, or a missing first clip, leaves both clips null.
        if (LevelLoader.LanguageString == "ua")
        {
            if (SoundUA != null)
            {
                ac1 = SoundUA;
                ac2 = SoundUA2;
            }
        }
        else if (LevelLoader.LanguageString == "ru")
        {
            if (SoundRU != null)
            {
                ac1 = SoundRU;
                ac2 = SoundRU2;
            }
        }
        else if (LevelLoader.LanguageString == "en")
        {
            if (SoundEN != null)
            {
                ac1 = SoundEN;
                ac2 = SoundEN2;
            }
        }

        // PlayOnStart plays only after the clips have been chosen.
        if (PlayOnStart)
            Play();
	}	
}

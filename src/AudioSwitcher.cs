/*
 * Alternates between two clips on each Play call, starting with ac1, then ac2, then ac1 again.
 */
using Privibex;
using UnityEngine;

public class AudioSwitcher : MonoBehaviour 
{
    public AudioClip ac1, ac2;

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
}

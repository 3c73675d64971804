/*
 * Starts the AudioSource Delay seconds after Start through Invoke, and a click stops it. Update
 * forwards to the base Update only when StopOnClick is set.
 */
using Privibex;
using UnityEngine;

public class AutoPlayDelayedAudio : ClickEventMobile
{
    public float Delay = 1.0f;

    public bool StopOnClick;

    void Start()
    {
        Invoke("PlayAudio", Delay);
    }

    public override void Click(GameObject myGO)
    {
        GetComponent<AudioSource>().Stop();
    }

    void PlayAudio()
    {
        GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        if(StopOnClick)
            base.Update();
    }
}

/*
 * Plays a set of legacy animations with a sound on a click on its own object, and freezes them
 * partway through. Once the first animation's CB_02 clip passes 53% of its length, every state's
 * speed is set to zero. The next click sets speed back to 1 and replays the sound.
 */
using Privibex;
using UnityEngine;

public class ClickOnKolyask : ClickEventMobile
{
    public Animation[] anm;
    public bool backAnim = false;
    bool StartState = true;

    public override void Click(GameObject myGO)
    {
        if (myGO == gameObject)
        {
            if (StartState)
            {
                foreach (Animation a in anm)
                {
                    if (a.isPlaying)
                        break;
                    a.Play();
                }
                GetComponent<AudioSource>().Play();
            }
            else
                setState(true);
        }
    }

    public void Update()
    {
        base.Update();
        if (anm[0]["CB_02"].normalizedTime >= 0.53f && StartState)
        {
            setState(false);
            StartState = false;
        }
        // StartState is reset only when CB_02 is back at time zero, which lets a later click start
        // the sequence from the beginning.
        if (anm[0]["CB_02"].normalizedTime == 0)
            StartState = true;
    }

    void setState(bool play)
    {
        foreach (Animation a in anm)
            foreach (AnimationState an in a)
            {
                if (play)
                {
                    an.speed = 1;
                    GetComponent<AudioSource>().Play();
                }
                else
                    an.speed = 0;
            }
    }

}

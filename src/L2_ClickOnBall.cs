/*
 * On a click on its own object, starts the listed animations, stopping at the first one still
 * playing, and plays the sound. Update keeps isPlaying true only while some animation runs.
 */
using Privibex;
using UnityEngine;

public class L2_ClickOnBall : ClickEventMobile
{
    public Animation[] anm;

    public override void Click(GameObject myGO)
    {
        if (myGO == gameObject)
        {
            foreach (Animation a in anm)
            {
                if (a.isPlaying)
                    break;
                a.Play();
            }
            GetComponent<AudioSource>().Play();
        }
    }

    public void Update()
    {
        base.Update();
        isPlaying = false;
        foreach (Animation a in anm)
        {
            if (a.isPlaying)
            {
                isPlaying = true;
                break;
            }
        }
    }

}

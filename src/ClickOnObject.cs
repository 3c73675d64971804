/*
 * Plays a list of legacy animations when its own object is clicked. With backAnim set, clicks
 * alternate between playing forward from the start and backward from the end, and isOpened tracks
 * which way comes next. Without backAnim, the animations play forward and, if HasAudio is set, so
 * does the AudioSource. Update reports isPlaying while any listed animation runs.
 */
using UnityEngine;
using Privibex;

public class ClickOnObject : ClickEventMobile
{

    public Animation[] anm;
    public bool backAnim = false;
    bool isOpened = false;

    public bool HasAudio;
   
    public override void Click(GameObject myGO)
    {
        if (myGO == gameObject)
        {
            if (backAnim)
            {
                if (!isOpened)
                {
                    foreach (Animation a in anm)
                    {
                        // The loop stops at the first animation that is still playing, so
                        // animations after it in the list are not started by this click.
                        if (a != null && a.isPlaying)
                            break;

                        if (a != null)
                        {
                            foreach (AnimationState b in a)
                            {
                                b.speed = 1;
                                b.normalizedTime = 0;
                                a.Play(PlayMode.StopAll);
                                isOpened = true;
                            }
                        }
                        else
                            Debug.LogError("Animation Not Found On: " + gameObject.name);
                    }
                }
                else
                {
                    foreach (Animation a in anm)
                    {
                        if (a != null && a.isPlaying)
                            break;

                        if (a != null)
                        {
                            foreach (AnimationState b in a)
                            {
                                // Speed -1 combined with normalized time 1 runs each clip backward
                                // from its end to its start.
                                b.speed = -1;
                                b.normalizedTime = 1;
                                a.Play(PlayMode.StopAll);
                                isOpened = false;
                            }
                        }
                        else
                            Debug.LogError("Animation Not Found On: " + gameObject.name);
                    }
                }
            }
            else
            {
                foreach (Animation a in anm)
                {
                    if (a.isPlaying)
                        break;
                    a.Play();
                }
                if (HasAudio)
                    GetComponent<AudioSource>().Play();
            }
        }
    }

    public void Update()
    {
        base.Update();
        // isPlaying is cleared each frame and set again only if some animation is playing, so it
        // drops to false on the first frame after all have stopped.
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

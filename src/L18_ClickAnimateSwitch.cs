/*
 * Toggles a set of looping legacy animations and an AudioSource between running and stopped on
 * each click. Start plays them looping and, unless StartAnimated is set, toggles once into the
 * stopped state. animation_state holds 1 for running and 0 for stopped.
 */
using Privibex;
using UnityEngine;

public class L18_ClickAnimateSwitch : ClickEventMobile
{
    int[] temp_queues;
    public bool StartAnimated;
    public Animation[] animations;

    /// <summary>
    /// Each switch keeps its own paused or playing state.
    /// </summary>
    float animation_state = 1;

    void Start()
    {
        foreach (Animation anim in animations)
        {
            anim.wrapMode = WrapMode.Loop;
        }

        start_animation();
        if (!StartAnimated) pause_animation();
    }

    void Update()
    {
        base.Update();
    }

    public override void Click(GameObject myGO)
    {

        pause_animation();

    }

    void start_animation()
    {
        foreach (Animation anim in animations)
        {
            anim.wrapMode = WrapMode.Loop;
            anim.Play();
            animation_state = 1;
        }
    }

    void pause_animation()
    {
        if (animation_state == 0)
        {
            animation_state = 1;
            foreach (Animation anim in animations)
            {
                anim.wrapMode = WrapMode.Loop;
                anim.Play();
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            animation_state = 0;
            foreach (Animation anim in animations)
            {
                // Nothing is stopped directly here. Leaving the Loop wrap mode means that what
                // happens to current playback depends on each clip's own wrap setting.
                anim.wrapMode = WrapMode.Default;
                GetComponent<AudioSource>().Stop();
            }
        }
    }
}

/*
 * On click, turns on a particle emitter, swaps propOff for propOn, plays the first animation and
 * optional audio, then reverts the emitter and props in the callback. Update keeps isPlaying true
 * while any animation runs. With PlayOnce set, isPlaying is never cleared once it has been set.
 */
using Privibex;
using UnityEngine;

public class L17_ClickAndPlayAnimation : ClickEventMobile
{

    public Animation[] anm;
    public bool HasAudio;
    public bool PlayOnce;
    public GameObject parts;
    public GameObject propOn;
    public GameObject propOff;

    void Start()
    {
        parts.GetComponent<ParticleEmitter>().emit = false;
        propOff.active = true;
        propOn.active = false;
    }

    public override void Click(GameObject myGO)
    {
        parts.GetComponent<ParticleEmitter>().emit = true;
        propOff.active = false;
        propOn.active = true;

        // Only anm[0] is passed, so the revert follows that single animation.
        StartCoroutine(AnimationExtensions.PlayWithCallBack(anm[0], () =>
        {
            parts.GetComponent<ParticleEmitter>().emit = false;
            propOff.active = true;
            propOn.active = false;
        }));

        if (HasAudio) GetComponent<AudioSource>().Play();
    }

    public void Update()
    {
        base.Update();

        if(!PlayOnce)
            isPlaying = false;
        else if (isPlaying)
            return;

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

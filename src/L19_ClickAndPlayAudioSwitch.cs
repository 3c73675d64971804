using Privibex;
using UnityEngine;

public class L19_ClickAndPlayAudioSwitch : ClickEventMobile
{
    public AudioClip craneUP;
    public AudioClip craneDOWN;

    private bool state;

    public override void Click(GameObject myGO)
    {
        // Plays the current clip, and when it ends swaps to the other one, so taps alternate: the
        // first clip, then craneUP, then craneDOWN; taps wait until the clip has ended.
        isPlaying = true;
        StartCoroutine(
            AudioExtensions.PlayAudio(
                GetComponent<AudioSource>(),
            GetComponent<AudioSource>().clip,
                () =>
                {
                    isPlaying = false;

                    if (state)
                        GetComponent<AudioSource>().clip = craneDOWN;
                    else
                        GetComponent<AudioSource>().clip = craneUP;
                    state = !state;
                }));
    }

    void Update()
    {
        base.Update();
    }

}

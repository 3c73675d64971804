/*
 * On click, plays the L10_animation set and alternates between two speech sources, starting with
 * the second because nextSpeech begins false. _isPlaying blocks further clicks until the
 * animation's completion callback, _play_done, clears it.
 */
using Privibex;
using UnityEngine;

public class L10_ClickOnMom : ClickAndPlayAnimation
{

    public GameObject Animation_handler;
    public GameObject Speech_handler;
    public GameObject Speech_handler2;

    bool nextSpeech;

    L10_animation _anim;
    AudioSpeech _speech;
    AudioSpeech _speech2;
    bool _isPlaying;

    void Start()
    {
        _anim = Animation_handler.GetComponent<L10_animation>(); 
        _speech = Speech_handler.GetComponent<AudioSpeech>();
        _speech2 = Speech_handler2.GetComponent<AudioSpeech>();
    }

    public override void Click(GameObject myGO)
    {
        if (_isPlaying)
            return;

        // The flag is set before PlayAll, so any click during the animation returns early.
        _isPlaying = true;

        _anim.PlayAll(_play_done);
        if (nextSpeech)
        {
            _speech.Play();
            nextSpeech = false;
        }
        else
        {
            _speech2.Play();
            nextSpeech = true;
        }
    }

    void _play_done()
    {
        _isPlaying = false;
    }
}

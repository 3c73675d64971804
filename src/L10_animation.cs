/*
 * Runs a main group of legacy animations plus extra groups, each after its own delay, and reports
 * completion through a callback. PlayAll stores an optional external callback and starts every
 * group. Only the main group's coroutine receives _call_back, which clears the playing flag and
 * invokes the stored callback once. Groups with a face object hide its renderer from their delay
 * until their longest animation stops. Start sets every wrap mode to Once or Loop according to the
 * Loop field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Privibex;
using UnityEngine;
using Random = UnityEngine.Random;

public class L10_animation : MonoBehaviour {

    public bool UseChildAnimations = true;
    public bool Loop = false;
    public DelayedAnimation MainAnimation;
    public DelayedAnimation[] Animations;
    public GameObject SpeechComponent;

    Action _external_callback;
    int _internal_action_counter;
    bool _is_playing;
    static bool _is_first_time = true;

	void Start()
    {
        if (!Loop)
        {
            _remove_animation_loops();
            return;
        }

        _add_animation_loops();
    }

    public void PlayAll(Action action = null)
    {
        // A null action keeps any callback already stored, so calling PlayAll() with no argument
        // does not drop a pending one.
        if(action!=null)
            _external_callback = action;
        _play_all(_call_back);
    }

    void _play_all(Action action)
    {
        // A PlayAll made while playing is ignored here, but a non-null callback it passed has
        // already replaced the stored one.
        if (_is_playing)
            return;

        _is_playing = true;

        // Only the main group's completion clears _is_playing, so how long the other groups run
        // does not gate the next PlayAll.
        StartCoroutine(MainAnimation.animations.PlayWithDelay(MainAnimation.delay, action));
        foreach (DelayedAnimation animation in Animations)
        {
            StartCoroutine(animation.animations.PlayWithDelay(animation.delay));
            if (animation.face)
            {
                StartCoroutine(_hide_face(animation));
            }
        }
    }

    void _remove_animation_loops()
    {
        foreach (Animation animation in MainAnimation.animations)
        {
            animation.wrapMode = WrapMode.Once;
        }
        foreach (DelayedAnimation delayedAnimation in Animations)
        {
            foreach (Animation animation in delayedAnimation.animations)
            {
                animation.wrapMode = WrapMode.Once;
            }
        }
    }
    void _add_animation_loops()
    {
        foreach (Animation animation in MainAnimation.animations)
        {
            animation.wrapMode = WrapMode.Loop;
        }
        foreach (DelayedAnimation delayedAnimation in Animations)
        {
            foreach (Animation animation in delayedAnimation.animations)
            {
                animation.wrapMode = WrapMode.Loop;
            }
        }
    }

    /// <summary>
    /// Shifts delays so the main group starts at once. With a main delay of 2, a group delay of 3
    /// becomes 1, while a group delay of 2 or less stays unchanged.
    /// </summary>
    void _reset_delays()
    {
        var shift = MainAnimation.delay;
        MainAnimation.delay = 0.0f;

        if (shift != 0)
        {
            foreach (DelayedAnimation animation in this.Animations)
                animation.delay -= (animation.delay > shift) ? shift : 0;
        }

        if (_is_first_time)
            return;

        AudioSpeech speech = SpeechComponent.GetComponent<AudioSpeech>();
        if (speech)
        {
            speech.set_delay(0.0f, -1);
        }
    }

    void _call_back()
    {
        _is_playing = false;

        // Cleared before the call so one PlayAll callback fires only once and a PlayAll made from
        // it keeps its own.
        Action call_back = _external_callback;
        _external_callback = null;
        if (call_back != null)
            call_back();
    }

    IEnumerator _hide_face(DelayedAnimation animation)
    {
        yield return new WaitForSeconds(animation.delay);

        animation.face.GetComponent<Renderer>().enabled = false;
        // The coroutine waits on the group's longest animation, so the face reappears only once
        // the whole group has finished.
        var longest = animation.animations.longestAnimation();

        while (longest.isPlaying)
            yield return null;

        animation.face.GetComponent<Renderer>().enabled = true;
    }

    [Serializable]
    public class DelayedAnimation
    {
        public float delay;
        public GameObject face;
        public Animation[] animations;
    }
}

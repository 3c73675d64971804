/*
 * Unity Animation helpers for single animations and arrays. Coroutines start playback after a wait
 * or run a callback once playback ends, and setters push speed, wrap mode or normalized time into
 * every AnimationState. The array overloads mostly loop and call the single-animation version. A
 * group counts as finished when one member stops: the one whose default clip is longest, found by
 * a scan that reads animations[0] first, so those methods need a non-empty array. The coroutines
 * must be started by a MonoBehaviour with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public static class AnimationExtensions {

    /// <summary>
    /// Speed is written only when it differs from 1, and it stays on the states after playback. The
    /// coroutine polls isPlaying once per frame and calls CallBack after the animation stops, so
    /// the callback never runs if the coroutine is stopped first.
    /// </summary>
    public static IEnumerator PlayWithCallBack(this Animation anm, System.Action CallBack = null, float speed = 1) {
        if (speed != 1) {
            SetSpeed(anm, speed);
        }

        anm.Play();

        while (anm.isPlaying) {
            yield return null;
        }

        if (CallBack != null)
            CallBack();
    }

	public static IEnumerator PlayWithDelay(this Animation animation, float delay) {
		yield return new WaitForSeconds(delay);
		animation.Play();
	}
	
	public static IEnumerator PlayWithDelay(this Animation[] animations, float delay, System.Action call_back = null) {
		yield return new WaitForSeconds(delay);

		foreach(Animation anim in animations) {
			anim.Play();
		}	

		if(call_back != null) {
			float time = 0f;
			float t= 0f;
			// Picks the member with the longest default clip, and only a strictly longer clip
			// replaces it, so with lengths 2, 5 and 5 the second member wins. A member with no
			// clips keeps t from the member before it.
			Animation longest_anim = animations[0];

			foreach (Animation anim in animations) {
				if(anim.GetClipCount()!=0)
					t = anim.clip.length;
				if(t > time) {
					time = t;
					longest_anim = anim;
				}
			}

			while(longest_anim.isPlaying)
				yield return null;

			call_back();
		}
	}

	public static IEnumerator PlayWithDelay1(this Animation[] animations, float delay) {
		yield return new WaitForSeconds(delay);
		
		foreach(Animation anim in animations)
		{
			anim.Play();
		}
	}

	public static IEnumerator PlayWithDelay(this Animation[] animations, float[] delays, System.Action call_back = null) {
		// Only delays[0] is read, and every animation starts together after it.
		yield return new WaitForSeconds(delays[0]);
		
		foreach(Animation anim in animations)
		{
			anim.Play();
		}	

		if(call_back != null)
		{
			float time = 0f;
			float t= 0f;
			Animation longest_anim = animations[0];

			foreach (Animation anim in animations)
			{
				if(anim.GetClipCount()!=0)
					t = anim.clip.length;
				if(t > time)
				{
					time = t;
					longest_anim = anim;
				}
			}

			while(longest_anim.isPlaying)
				yield return null;

			call_back();
		}	
	}

	/// <summary>
	/// Determine whether this animation is playing in any of group animations
	/// </summary>
	public static bool isPlaying(this Animation[] animations) {

		// Same longest-clip scan, so the answer comes from that one member: with lengths 2 and 5
		// and only the 2-second one playing, this returns false.
		float time = 0f;
		float t= 0f;
		Animation longest_anim = animations[0];
		
		foreach (Animation anim in animations)
		{
			if(anim.GetClipCount()!=0)
				t = anim.clip.length;
			if(t > time)
			{
				time = t;
				longest_anim = anim;
			}
		}

		return longest_anim.isPlaying;
	}
	
	public static Animation longestAnimation(this Animation[] animations) {
		
		float time = 0f;
		float t= 0f;
		Animation longest_anim = animations[0];
		
		foreach (Animation anim in animations)
		{
			if(anim.GetClipCount()!=0)
				t = anim.clip.length;
			if(t > time)
			{
				time = t;
				longest_anim = anim;
			}
		}
		
		return longest_anim;
	}
	
	public static void SetSpeed(this Animation animation, float speed) {

		foreach(AnimationState state in animation) {
			state.speed = speed;
		}
	}
	
	public static void SetSpeed(this Animation[] animations, float speed) {
		
		foreach(Animation anim in animations) {
			
			SetSpeed(anim, speed);
		}
	}

	public static void Play(this Animation[] animation) {

		foreach(Animation anim in animation) {
			anim.Play();
		}
	}

	public static void SetWrapMode(this Animation animation, WrapMode mode) {
		foreach(AnimationState state in animation) {
			state.wrapMode = mode;
		}
	}

	public static void SetWrapMode(this Animation[] animations, WrapMode mode) {
		foreach(Animation anim in animations) {
			SetWrapMode(anim, mode);
		}
	}

	public static void SetNormalizedTime(this Animation animation, float time) {
		foreach(AnimationState state in animation) {
			
			// A disabled state is enabled just long enough to take the time and then disabled
			// again, so its enabled flag is left as found. Sample then applies the poses for the
			// new time at once.
			if(!state.enabled) {
				state.enabled = true;
				state.normalizedTime = time;
				state.enabled = false;
			}
			else {
				state.normalizedTime = time;
			}
		}
		animation.Sample();
	}

	public static void SetNormalizedTime(this Animation[] animations, float time) {
		foreach(Animation anim in animations) {
			SetNormalizedTime(anim, time);
		}
	}

	public static void Stop(this Animation[] animations) {
		foreach(Animation anim in animations) {
			anim.Stop();
		}
	}
}

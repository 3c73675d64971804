using UnityEngine;
using System.Collections;


public static class AudioExtensions {

    //play audio
    public static void PlayAudio(this AudioSource source, AudioClip clip) {
        source.clip = clip;
        source.Play();
    }

    //play audio callback
    public static IEnumerator PlayAudio(this AudioSource source, AudioClip clip, System.Action onComplete) {
        // A null clip replays the source's current clip; onComplete must not be null.
        if (clip == null)
            clip = source.clip;
        PlayAudio(source, clip);
        while (source.isPlaying) {
            yield return null;
        }
        onComplete();
    }

    /// <summary>
    /// A single clip plays without waiting; with several, each waits for the previous to end plus
    /// delay seconds, including after the last.
    /// </summary>
    public static IEnumerator PlayMultiple(this AudioSource source, AudioClip[] clips, float delay) {

        if (clips.Length == 0) {
            yield break;

        }
        else if (clips.Length == 1) {
            PlayAudio(source, clips[0]);
            yield break;
        }
        else {

            for (int i = 0; i < clips.Length; i++) {

                PlayAudio(source, clips[i]);
                while (source.isPlaying) {
                    yield return null;
                }
                yield return new WaitForSeconds(delay);
            }
        }
    }

	/// <summary>
	/// Each clip's time_delay counts from when the previous clip started, then waits for the source
	/// to be free; the callback runs after the last clip ends, or at once when there is none.
	/// </summary>
	public static IEnumerator PlayMultiple(this AudioSource source, MultiligualAudioClip[] clips
		, System.Action call_back = null) 
	{
		int len = clips.Length;
		if (len == 0) {
			if (call_back != null)
				call_back();
			yield break;
		}
		
		for (int i = 0; i < len; i++) {
			yield return new WaitForSeconds(clips[i].time_delay);
			while (source.isPlaying) {
				yield return null;
			}
			PlayAudio(source, clips[i].clip);
		}

		if (call_back != null) {
			while (source.isPlaying) {
				yield return null;
			}
			call_back();
		}
	}
}

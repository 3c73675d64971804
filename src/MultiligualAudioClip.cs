/*
 * Serializable holder of one clip per language plus a start delay; one clip is selected and played
 * through an AudioSource. set_language builds the lookup table on first use and picks the clip.
 * set_source must supply a source before play is called, and clip stays null until a language is
 * chosen.
 */
using UnityEngine;

[System.Serializable]
public class MultiligualAudioClip {

	public AudioClip ClipUA;
	public AudioClip ClipRU;
	public AudioClip ClipEN;

	private Clip[] clips;
	private bool _inited = false;

	public float time_delay;

	private AudioClip current_clip;
	private AudioSource _source;

	private AUDIO.LANG current_language = AUDIO.LANG.AUTO;

	private MultiligualAudioClip(AudioSource source) {
		if(source != null) {
			_source = source;
		}
	}

	public void play() {
		_source.PlayAudio(current_clip);
	}
	
	public void play(System.Action complete_action){
		_source.PlayAudio(current_clip, complete_action);
	}

	public void set_language(AUDIO.LANG language) {
		current_language = language;

		_init_clips();
		int index = -1;
		for(int i = 0; i < clips.Length; i++) {
			if(clips[i].language == language)  {
				index = i;
				break;
			}
		}
		// A language other than UA, RU or EN, such as AUTO, logs an error and keeps the clip
		// chosen before.
		if(index == -1) {
			Debug.LogError("wrong language: " + language);
			return;
		}
		current_clip = clips[index].clip;
	}

	public void set_source(AudioSource source) {
		_source = source;
	}

	public void set_delay(float delay) {
		// A negative delay is ignored and the old value is kept.
		if(delay>=0) {
			time_delay = delay;
		}
	}


	public AudioClip clip {
		get {
			return current_clip;
		}
	}

	private void _init_clips() {
		if(_inited) {
			return;
		}

		clips = new Clip[3];
		for(int i = 0; i < clips.Length; i++){
			clips[i] = new Clip();
		}
		clips[0].language = AUDIO.LANG.UA;
		clips[0].clip = ClipUA;
		clips[1].language = AUDIO.LANG.RU;
		clips[1].clip = ClipRU;
		clips[2].language = AUDIO.LANG.EN;
		clips[2].clip = ClipEN;

		_inited = true;
	}
	[System.Serializable]
	public class Clip {
		public AUDIO.LANG language;
		public AudioClip clip;
	}
}

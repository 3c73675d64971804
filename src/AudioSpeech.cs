using UnityEngine;
using System;

class AudioSpeech : MonoBehaviour {

	public AUDIO.LANG current_language = AUDIO.LANG.AUTO;

	private AudioSource _source;
	public bool PlayOnStart;

	public MultiligualAudioClip[] clips;

	private System.Action _external_callback;
	private bool _is_playing = false;

	// Use this for initialization
	private void Start () {
		_source = GetComponent<AudioSource>();

		// init scene language if it was not chosen in inspector
		if (current_language == AUDIO.LANG.AUTO) {
			_init_scene_language();
		}

		foreach(MultiligualAudioClip clip in clips) {
			clip.set_language(current_language);
			clip.set_source(_source);
		}
		
		if (PlayOnStart) {
			_play();
		}
	}

	/// <summary>
	/// Calls while a sequence is running are ignored, callback included.
	/// </summary>
	public void Play(Action call_back = null) {
		_play(call_back);
	}

	/// <summary>
	/// A negative clip_id sets every clip; negative delays are ignored by the clip itself.
	/// </summary>
	public void set_delay(float delay, int clip_id = -1) {
		if(clip_id >= clips.Length) {
			return;
		}
		
		if(clip_id < 0) {
			foreach(MultiligualAudioClip c in clips) {
				c.set_delay(delay);
			}
		} else {
			clips[clip_id].set_delay(delay);
		}
	}

	private void _play(Action call_back = null) {
		if (_is_playing)
			return;
		_is_playing = true;

		_external_callback = call_back;
		
		StartCoroutine(_source.PlayMultiple(clips, _call_back));
	}

	/// <summary>
	/// The external callback is cleared before running, so each Play gets at most one call and a
	/// Play made from it keeps its own.
	/// </summary>
	private void _call_back() {
		_is_playing = false;
		Action call_back = _external_callback;
		_external_callback = null;
		if (call_back != null) {
			call_back();
		}
	}

	private void _init_scene_language() {
		string lang = LevelLoader.LanguageString;

		switch(lang) 
		{
		case "ua":
			current_language = AUDIO.LANG.UA;
			break;
		case "ru":
			current_language = AUDIO.LANG.RU;
			break;
		case "en":
			current_language = AUDIO.LANG.EN;
			break;
		default : 
			// Language stays AUTO, which set_language then reports as wrong.
			Debug.LogError("no language found");
			break;
		}
	}
}

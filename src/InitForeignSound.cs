/*
 * At start, sets the AudioSource clip to the one for LevelLoader.LanguageString, keeping the
 * existing clip when that language has none, then plays it if PlayOnStart is set.
 */
using UnityEngine;

public class InitForeignSound : MonoBehaviour {

	public bool PlayOnStart;
	public AudioClip SoundUA;
	public AudioClip SoundRU;
	public AudioClip SoundEN;

	void Start () {
	
		if(LevelLoader.LanguageString == "ua"){
			if ( SoundUA != null){
				GetComponent<AudioSource>().clip = SoundUA;
			}
		}
		if(LevelLoader.LanguageString == "ru"){
			if ( SoundRU != null){
				GetComponent<AudioSource>().clip = SoundRU;
			}
		}
		if(LevelLoader.LanguageString == "en"){
			if ( SoundEN != null){
				GetComponent<AudioSource>().clip = SoundEN;
			}
		}

		if(PlayOnStart){
			GetComponent<AudioSource>().Play();
		}
	}
}

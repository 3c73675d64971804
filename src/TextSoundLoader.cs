/*
 * On Awake, puts the clip for the current LevelLoader.LanguageString into the LevelLoader's
 * AudioSource, where PlayTextAudio can play it. The LevelLoader is found once by object name and
 * cached in a static field shared by every instance; if none is found, no clip is set.
 */
using UnityEngine;

public class TextSoundLoader : MonoBehaviour {
	public AudioClip SoundUA;
	public AudioClip SoundRU;
	public AudioClip SoundEN;
	public static LevelLoader LLoader;
	private void Awake(){
		if(LLoader == null){
			GameObject go = GameObject.Find("LevelLoader");
			if(go){
				LLoader = go.GetComponent<LevelLoader>();
			}else{
				return;
			}
		}
		if(LevelLoader.LanguageString == "ua"){
			if(SoundUA != null){
				LLoader.GetComponent<AudioSource>().clip = SoundUA;
			}
		}
		
		if(LevelLoader.LanguageString == "ru"){
			if(SoundRU != null){
				LLoader.GetComponent<AudioSource>().clip = SoundRU;
			}
		}
		
		if(LevelLoader.LanguageString == "en"){
			if(SoundEN != null){
				LLoader.GetComponent<AudioSource>().clip = SoundEN;
			}
		}
	}
}

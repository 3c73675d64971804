using UnityEngine;
using System.Collections;

public class PlaySoundInRandomTime : MonoBehaviour {
	//my sound clips
	public AudioClip[] aca;
	public float minDelta;
	public float maxDelta;
	int counter = 0;
	
	/// <summary>
	/// The coroutine runs to its first yield inside PlayAudio, so the first sound is the
	/// AudioSource's own clip, then aca[0].
	/// </summary>
	void Start () {
		PlayAudio();
		GetComponent<AudioSource>().clip = aca[0];
	}
	//start coroutine
	void PlayAudio(){
		StartCoroutine("Play");
	}
	
	IEnumerator Play (){
		GetComponent<AudioSource>().Play();
		// After a random wait the next clip in aca starts, wrapping to the first, even if the
		// current one is still playing.
		yield return new WaitForSeconds(Random.Range(minDelta, maxDelta));//stop coroutine to random time
		counter++;//change clip
		if(counter>aca.Length-1){
			counter = 0;
		}
		GetComponent<AudioSource>().clip = aca[counter];//new clip
		PlayAudio();//start coroutine again
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

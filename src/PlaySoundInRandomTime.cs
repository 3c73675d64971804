using UnityEngine;
using System.Collections;

public class PlaySoundInRandomTime : MonoBehaviour {
	//my sound clips
	public AudioClip[] aca;
	public float minDelta;
	public float maxDelta;
	int counter = 0;
	
	/// <summary>
	/// The clips play in turn from aca[0], wrapping to the first.
	/// </summary>
	void Start () {
		GetComponent<AudioSource>().clip = aca[0];
		PlayAudio();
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

/*
 * Plays this object's Animation each time it is enabled. A click makes the material fully
 * transparent, and fadeIn then raises the alpha each frame until it reaches 1, holding isPlaying
 * so clicks are ignored meanwhile.
 */
using UnityEngine;
using System.Collections;

public class L9_ClickOnFoam : Privibex.ClickEventMobile {
	
	private Material rm;
	
	void OnEnable() {	
		GetComponent<Animation>().Play();	
	}
	
	public override void Click (GameObject myGO) {
		rm.color = new Color(rm.color.r, rm.color.g, rm.color.b, 0);
		StartCoroutine("fadeIn");
		isPlaying = true;
	}
	
	void Start () {
		rm = GetComponent<Renderer>().material;
	}
	
	IEnumerator fadeIn() {
		while (rm.color.a < 1) {
			fade();
			yield return null;
		}
		isPlaying = false;
	}
	
	void fade() {
		
		// Alpha rises by the frame time, so full opacity takes about one second. At 60 fps that is
		// roughly 60 frames of 0.0167 each.
		rm.color = new Color( rm.color.r, rm.color.g, rm.color.b, rm.color.a + Time.deltaTime);
		
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}
}

/*
 * On click, swaps a material's main texture to txChanged and restores txCurrent after DeltaTime
 * seconds, holding isPlaying so clicks are ignored meanwhile. When an Animation is assigned, its
 * clip length replaces DeltaTime. The material comes from GO's renderer if GO is set, otherwise
 * from this object's renderer.
 */
using UnityEngine;
using System.Collections;

public class ClickSwitchOnOffTexture : Privibex.ClickEventMobile
{
	public Texture txCurrent;
	public Texture txChanged;
	public Animation Anm;
	public GameObject GO;
	public bool Once = false;
	private Material mat;
	public float DeltaTime;
	
		// Use this for initialization
	void Start () {
		if (Anm) {
			DeltaTime = Anm.clip.length;	
		}
		
		if (GO) {
			mat = GO.GetComponent<Renderer>().material;
		}
		else {
			mat = GetComponent<Renderer>().material;
		}
		
		
		mat.mainTexture = txCurrent;
	}
	
	public override void Click (GameObject myGO) {
		mat.mainTexture = txChanged;
		isPlaying = true;
		StartCoroutine("TimeLock");
	}
	
	IEnumerator TimeLock () {
		yield return new WaitForSeconds(DeltaTime);
		isPlaying = false;
		mat.mainTexture = txCurrent;
	}
	
}

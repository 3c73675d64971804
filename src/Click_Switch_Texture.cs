/*
 * Cycles this object's material through the tx textures, one step per click, and can play its
 * AudioSource on each step.
 */
using UnityEngine;

public class Click_Switch_Texture : Privibex.ClickEventMobile
{
	public Texture[] tx;
	public bool HasAudio=false;
	
	private int currentTexture=0;
	
	// Use this for initialization
	void Start () {
		if (tx[0]!=null)
		GetComponent<Renderer>().material.mainTexture=tx[0];
	}
	
	public override void Click (GameObject myGO) {

			// Wraps after the last texture. With three textures, the display starts at tx[0] and
			// clicks then show index 1, 2, 0, 1 and so on.
			if (currentTexture<tx.Length-1)
				currentTexture++;
			else
				currentTexture=0;
			
			GetComponent<Renderer>().material.mainTexture=tx[currentTexture];
			
			if (HasAudio)
				GetComponent<AudioSource>().Play();
	}
	
	public void Update () {

		base.Update();
	}
}

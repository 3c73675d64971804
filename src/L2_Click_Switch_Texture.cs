/*
 * Each click on this object advances to the next texture in tx, wrapping to index 0 after the
 * last, and plays audio.
 */
using UnityEngine;

public class L2_Click_Switch_Texture : Privibex.ClickEventMobile {

public Texture[] tx;
	private int currentTexture;
	
	void Start(){
		if(tx[0]!=null)
		{
		GetComponent<Renderer>().material.mainTexture=tx[0];
		}
		
	}
	
	public override void Click(GameObject myGO)
	{
		if (myGO == gameObject)
		{
			// With three textures the order is 0, 1, 2, then back to 0.
			if(currentTexture<tx.Length-1)
			{
				currentTexture++;
			}
			else
			{
					currentTexture=0;
			}
			GetComponent<Renderer>().material.mainTexture=tx[currentTexture];
			GetComponent<AudioSource>().Play();
		}
	}

	public void Update(){
		base.Update ();

	}
}

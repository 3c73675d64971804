/*
 * Shows a boot image that fades out, blocking ClickEventMobile and ClickAndPlayAnimation input
 * until it destroys itself.
 */
using UnityEngine;

public class fadeOutBootScreen : MonoBehaviour {
	/// <summary>
	/// At speed 0.25 the fall from 2 to 0 takes 8 s.
	/// </summary>
	float a = 2.0f;
	
	public Texture txt;
	
	public float speed = 0.25f;
	Rect myRect;
	
	void Update () {
		a-=Time.deltaTime*speed;
		if(a<=0)
		{
			Privibex.ClickEventMobile.IsLocked = false;
			ClickAndPlayAnimation.isLockedAll = false;
			Destroy(gameObject);
		}
	}
	
	void Start()
	{
		Privibex.ClickEventMobile.IsLocked = true;
		ClickAndPlayAnimation.isLockedAll = true;
		
		float cofH = Screen.height;
		// The rect is height times 16/9 wide and centred, so a 1080-high screen gets a 1920-wide
		// rect.
		float cofW = cofH*16/9;
		
		float left = (Screen.width - cofW)/2.0f;
		myRect = new Rect(left,0,cofW,Screen.height);
	}
	
	void OnGUI () {
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,a);
		GUI.DrawTexture(myRect,txt);
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,1);
	}
}

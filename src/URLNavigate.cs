using UnityEngine;

public class URLNavigate : Privibex.ClickEventMobile
{
	public string ipadURL;
	public string iphoneURL;
	public string androidURL;	
	public static bool isIpad = false;
	
	public override void Click (GameObject myGO) {
		// The Android link is opened on every platform.
		Application.OpenURL(androidURL);
	}
	
	void Update () {
		base.Update();	
	}
	
	
}

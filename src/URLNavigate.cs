/*
 * On click, opens ipadURL or iphoneURL on iOS, chosen by isIpad, and androidURL on any other
 * platform.
 */
using UnityEngine;

public class URLNavigate : Privibex.ClickEventMobile
{
	public string ipadURL;
	public string iphoneURL;
	public string androidURL;	
	/// <summary>
	/// Static, so one setting applies to every instance.
	/// </summary>
	public static bool isIpad = false;
	
	public override void Click (GameObject myGO) {
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			Application.OpenURL(isIpad ? ipadURL : iphoneURL);
		else
			Application.OpenURL(androidURL);
	}
	
	void Update () {
		base.Update();	
	}
	
	
}

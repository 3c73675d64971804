/*
 * On click, opens a fixed web address through Application.OpenURL.
 */
using UnityEngine;

public class CyclopesClick : Privibex.ClickEventMobile
{
	
	
	public override void Click(GameObject myGO) {
		Application.OpenURL("http://studio.example");
	}
}

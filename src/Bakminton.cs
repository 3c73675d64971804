using UnityEngine;
using Privibex;


public class Bakminton : ClickEventMobile {
	
	public int id;
	/// <summary>
	/// Every Bakminton shares one static event; BakmintonManager toggles its scene on each call.
	/// </summary>
	public delegate void ClickHandler(int id);
	public static event ClickHandler ClickEvent;
	
	public override void Click(GameObject myGO){
		if(ClickEvent != null) ClickEvent(id);
	}
	
	void Update() {
		base.Update();
	}
}

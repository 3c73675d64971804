/*
 * Starts Smoke on each click after the base handling; stop_smoke, registered through SetCallback,
 * turns it off.
 */
using UnityEngine;
public class L24_ClickOnExcavator : ClickAndPlayAnimation {

public ParticleEmitter Smoke;
void Start()
{
	SetCallback(stop_smoke,false);
}
public override void Click (GameObject myGO)
	{
	base.Click (myGO);
		Smoke.emit=true;
	}
	
	void stop_smoke()
	{
		Smoke.emit=false;
	}
	
}

/*
 * Plays every listed animation each time a click reaches it for its own object.
 */
using Privibex;
using UnityEngine;

public class L2_ClickOnBoy : ClickEventMobile
{

    public Animation[] animations;

    void Start ()
    {
	
	}
	
	void Update ()
    {
        base.Update();
	}

    public override void Click(GameObject myGO)
    {
        if (myGO == gameObject)
        {
            start_animation();
        }
    }

    void start_animation()
    {
        foreach (Animation anim in animations)
        {
            anim.Play();
        }
    }
}

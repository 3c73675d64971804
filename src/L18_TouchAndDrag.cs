using Privibex;
using UnityEngine;

public class L18_TouchAndDrag : ClickEventMobile
{
    public float speed;

    /// <summary>
    /// Click, up and down are overridden empty so base input handling does nothing here.
    /// </summary>
    public override void Click(GameObject myGO)
    {
    }

    public override void UpWithoutCheck()
    {
    }

    public override void Down(GameObject myGO)
    {
    }


	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
        base.Update();
	}
}

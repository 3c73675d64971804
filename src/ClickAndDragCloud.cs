using UnityEngine;
using Privibex;

public class ClickAndDragCloud : TouchAndDrag
{
    // Use this for initialization
	void Start () 
    {
        // Needed because defining Start here hides the base Start.
        base.Start();
    }
}

using UnityEngine;

public class SetCamAspect : MonoBehaviour {
	
	public float camAspect = 1;
	// Use this for initialization
	void Start () {
		// Forces a fixed aspect whatever the screen shape.
		GetComponent<Camera>().aspect = camAspect;
	}
}

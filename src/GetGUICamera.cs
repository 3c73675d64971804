using UnityEngine;

public class GetGUICamera : MonoBehaviour {
	public static Camera GUICam;
    
	// Use this for initialization
	void Start () {
		GUICam = GetComponent<Camera>();
	}
}

/*
 * Applies the wrap mode chosen in the inspector to this object's Animation once at start.
 */
using UnityEngine;

public class SetAnimToLoop : MonoBehaviour {

	public WrapMode wMode;
	
	void Start () {
		GetComponent<Animation>().wrapMode = wMode;
	}
}

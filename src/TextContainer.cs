/*
 * Copies the inspector string into this object's GUIText at start.
 */
using UnityEngine;

public class TextContainer : MonoBehaviour {

	public string current;
	private void Start(){
		GetComponent<GUIText>().text = current;
	}
}

/*
 * Gives every material on this renderer the inspector's render queue value once at start.
 */
using UnityEngine;

public class SetMaterialQueue : MonoBehaviour {

	public int RenderQueue;
	
	[ExecuteInEditMode]
	void Start () {
	
		foreach(Material m in GetComponent<Renderer>().materials){
			m.renderQueue = RenderQueue; 
		}
	}
}

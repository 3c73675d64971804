/*
 * Fades the material's alpha by speed per second, so at speed 0.5 an alpha of 1 reaches 0 in two
 * seconds. It then deactivates the object and restores opaque white for its next activation.
 */
using UnityEngine;

public class ShutDownGameObject : MonoBehaviour {

	public float speed;
	
	private Material mt;
	private float a;
	
	private Vector2 pos;
	
	void Start () {
		mt = GetComponent<Renderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
		a = mt.color.a-speed*Time.deltaTime;
		
		mt.color = new Color(mt.color.r, mt.color.g, mt.color.b, a);
		if(mt.color.a<=0){
			gameObject.active = false;
			mt.color = new Color(1f, 1f, 1f, 1f);
		}
		
	}
	
	public void reset(Vector3 pos){
		a = 1f;
		
		transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
		 
	}
}

/*
 * Spawns a prefab under the pointer when this object is pressed, drags it with the pointer, and
 * destroys it on release. Down places one instance at the pointer's world x and y with z -1.3,
 * unless an instance already exists. Each frame, Update converts the pointer's screen movement
 * into world space and adds it to the instance. UpWithoutCheck, called by the base class on any
 * release, clears the press and destroys the instance. Mouse input is used in the editor and touch
 * input elsewhere.
 */
using UnityEngine;

public class L9_ClickOnFoamPref : Privibex.ClickEventMobile {
	
	public bool IsTouchpad = false;
	public Camera myCamera;

	Touch current_touch;
	protected bool IsMouseDown = false;
	private Vector2 tmpPosition;
	private Vector2 current_pos;
	private GameObject tmpGO;
	
	public GameObject prefab;
	
	void OnDestroy() {
		// Removes the dragged instance together with this component.
		Destroy(tmpGO);
	}
	
	public override void Down(Vector3 pos) {
		
		// Presses are ignored while more than one finger is down.
		if(Input.touchCount > 1 ) {
			return;	
		}
		
		IsMouseDown = true;

		float x = myCamera.ScreenToWorldPoint(pos).x;
		float y = myCamera.ScreenToWorldPoint(pos).y;
		
		Vector3 vec3 = new Vector3(x, y, -1.3f);

		tmpPosition = pos;
		
		if(!tmpGO) {
			tmpGO = Instantiate(prefab, vec3, transform.rotation) as GameObject;
		}
	
	}
	
	public override void UpWithoutCheck () {
		IsMouseDown = false;
		Destroy(tmpGO);
	}
	
	public void Start () {
		// Overrides the inspector value: touch mode is used everywhere except the editor.
		IsTouchpad = !Application.isEditor;

		myCamera = Camera.main;
	}
	
	void Update () {
		//base
		base.Update();

		//only when mouse down
		if (!IsMouseDown) return; 

		if (!IsTouchpad) {
			current_pos = Input.mousePosition;
		} else {
			if(Input.touchCount > 0) {
				current_pos = Input.touches[0].position;
			} 
		}



		
		// An unchanged pointer gives no delta, so nothing moves.
		if (current_pos == tmpPosition) return;

		// The instance's z is passed as the depth for both screen-to-world conversions, so both
		// points project at the same depth.
		Vector3 pos0 = tmpPosition.toVec3(tmpGO.transform.position.z);
		Vector3 pos1 = current_pos.toVec3(tmpGO.transform.position.z);

		Vector3 world0 = myCamera.ScreenToWorldPoint(pos0);
		Vector3 world1 = myCamera.ScreenToWorldPoint(pos1);

		Vector3 delta = world1 - world0;
		
		move(delta);
		
	}
	
	void move(Vector3 delta) {
		tmpGO.transform.position += delta;
		// Storing the current position makes the next frame's delta relative to this frame.
		tmpPosition = current_pos;
		
	}



}

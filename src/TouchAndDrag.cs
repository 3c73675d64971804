/*
 * Drags the object with the pointer: Down records the pointer and makes any Rigidbody kinematic,
 * Update turns each pointer move into a world delta, and move applies it within the height and
 * side limits. Mouse input is used in the editor and the first touch elsewhere. Click or
 * UpWithoutCheck ends the drag and gives the Rigidbody gravity back. With
 * MoveToFrontWhileAnimating, the id and handler given to set_id are reported to the handler on
 * each move.
 */
using UnityEngine;
using AUDIO;
using Privibex;


public class TouchAndDrag : ClickEventMobile
{
	DragableItemsHandler _handler;
	public bool MoveToFrontWhileAnimating = false;
	public bool ReverseDirections = false;
	public bool UseYCoordForHeight = false;
	public bool HasMaskSurface = false;
	public GameObject MaskSurface;
	public LayerMask lMask;
	
	public float MaxHeight = 1.0f;
	public float MinHeight = -1.0f;
	public float MaxLeft	= 1.0f;
	public float MaxRight	 = -1.0f;
	
	protected int _queue_id = -1;
	bool IsTouchpad;
	public Camera myCamera;
	
	Touch current_touch;
	public bool isMouseDown = false;
	
	Vector2 tmpPosition;
	Vector2 current_pos;
	
	public float speed = 0f;
	
	public override void Click(GameObject myGO){
		isMouseDown = false;
	}
	public override void UpWithoutCheck()
	{
		isMouseDown = false;
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	public override void Down(GameObject myGO){
		isMouseDown = true;
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().isKinematic = true;
		}
		if(IsTouchpad)
		{
			if (Input.touchCount > 0) {
				Touch touch = Input.touches[0];
				tmpPosition = current_pos = touch.position;
			}
		}
		else
		{
			tmpPosition = current_pos = Input.mousePosition;			
		}
	}
	
	public void Start()
	{		
		if(UseYCoordForHeight)
		{
			// Both height limits become the starting y, so move keeps y fixed.
			MinHeight = MaxHeight = transform.position.y;
		}
		IsTouchpad = !Application.isEditor;
		myCamera = Camera.main;
	}
	
	public void Update()
	{
		base.Update();
		// While not held, both positions follow the pointer, so the first dragged frame starts
		// from zero movement.
		if(!isMouseDown)
		{
			if(!IsTouchpad)
			{
				tmpPosition = current_pos = Input.mousePosition;
			}
			else if (Input.touchCount > 0) {
				tmpPosition = current_pos = Input.touches[0].position;
			}
			return;
		}
		else
		{
			if(!IsTouchpad)
			{
				current_pos = Input.mousePosition;
			}
			else if (Input.touchCount > 0) {
				current_pos = Input.touches[0].position;
			}					
		}
		
		if(current_pos == tmpPosition)return;
		
		// Both points use the object's depth in front of the camera, so the world delta follows the
		// camera's projection at that depth.
		Vector3 previous_vec3 = VectorExtensions.toVec3(tmpPosition,gameObject.transform.position.z-myCamera.transform.position.z);
		Vector3 current_vec3 = VectorExtensions.toVec3(current_pos,gameObject.transform.position.z-myCamera.transform.position.z);
		Vector3 previousPos = myCamera.ScreenToWorldPoint(previous_vec3);
		Vector3 newPos = myCamera.ScreenToWorldPoint(current_vec3);
		Vector3 deltaPos = newPos - previousPos;
		if(ReverseDirections)
		{
			deltaPos*=-1;
		}
		
		if(HasMaskSurface)
		{
			//recalc
			Ray ray;
			// Casts a ray from the current pointer and moves only if the first hit within 100
			// units on lMask is MaskSurface.
			Vector3 tmp = Application.isEditor? vec2_to3(Input.mousePosition,1000) : vec2_to3(Input.touches[0].position,1000);
			ray = myCamera.ScreenPointToRay(tmp);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100, lMask.value))
			{
				if(hit.transform.gameObject == MaskSurface)
				{
					move(deltaPos);
				}
			}
		}
		else
		{
			move(deltaPos);
		}
	}
	
	void move(Vector3 delta)
	{
		// Speed 0 moves by the full pointer delta; otherwise the delta is scaled by speed per
		// second, so speed 10 at 60 fps moves about a sixth of it each frame.
		if(speed == 0.0f)
		{
			transform.position+=delta;
		}
		else
		{
			transform.position+=delta*Time.deltaTime*speed;
		}
		if(transform.position.y > MaxHeight)
		{
			transform.position = new Vector3(
				transform.position.x,
				MaxHeight,
				transform.position.z);
		}
		if(transform.position.y < MinHeight)
		{
			transform.position = new Vector3(
				transform.position.x,
				MinHeight,
				transform.position.z);
		}
		
		// MaxLeft is the upper x bound and MaxRight the lower; with the defaults x stays within
		// -1..1.
		if(transform.position.x > MaxLeft)
		{
			transform.position = new Vector3(
				MaxLeft,
				transform.position.y,
				transform.position.z);
		}
		if(transform.position.x < MaxRight)
		{
			transform.position = new Vector3(
				MaxRight,
				transform.position.y,
				transform.position.z);
		}
		
		// tmpPosition advances only when move runs, so motion from a masked-out frame is carried
		// into the next delta.
		tmpPosition = current_pos;
		if(!MoveToFrontWhileAnimating)return;
		if(_handler != null)	_handler.set_current_object(_queue_id);
	}
	
	Vector3 vec2_to3(Vector2 vec2, float z)
	{
		Vector3 result = Vector3.zero;
		result.x = vec2.x;
		result.y = vec2.y;
		result.z = z;
		return result;
	}
	
	
	public void set_id(int id, DragableItemsHandler sender)
	{
		if(!MoveToFrontWhileAnimating)return;
		_queue_id = id;
		_handler = sender;
	}
		
	public int id()
	{
		return _queue_id;
	}
}

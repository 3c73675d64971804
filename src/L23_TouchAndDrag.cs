using UnityEngine;

/// <summary>
///  Behaviour for dragable items on Lamp scene.
/// </summary>
public class L23_TouchAndDrag : Privibex.ClickEventMobile {
	
	/// <summary>
	/// Bring the object to the front while it is moved.
	/// </summary>
	public bool MoveToFrontWhileAnimating;
	
	/// <summary>
	/// The max height.
	/// </summary>
	public float MaxHeight = 1;

	/// <summary>
	/// The minimum height.
	/// </summary>
	public float MinHeight = -1;
	
	/// <summary>
	/// The max left.
	/// </summary>
	public float MaxLeft = 1;

	/// <summary>
	/// The max right.
	/// </summary>
	public float MaxRight = -1;
	
	/// <summary>
	/// The direction.
	/// </summary>
	public bool ReverseDirections;
	
	/// <summary>
	/// The queue identifier.
	/// </summary>
	private int _queue_id = -1;
	
	/// <summary>
	///  The handler.
	/// </summary>
	private DragableItemsHandler _handler;

	/// <summary>
	/// The use units of Y coord for Height limits.
	/// </summary>
	public bool UseYCoordForHeight;
	
	/// <summary>
	/// When set, the item moves only while the pointer ray hits MaskSurface.
	/// </summary>
	public bool HasMaskSurface;
	
	public GameObject MaskSurface;
	
	public LayerMask lMask;
	
		
	private bool IsTouchpad;
	
	public Camera myCamera;
	
	private Touch current_touch;
	
	public bool isMouseDown;
	
	private Vector2 tmpPosition;
	private Vector2 current_pos;
	
	public float speed;
	
	public Transform CustomTransform;
	/// <summary>
	/// Behaviour has called.
	/// </summary>
	/// <param name='myGO'>
	/// My GO.
	/// </param>
	public override void Click (GameObject myGO)
	{
		// A completed click ends any drag.
		isMouseDown=false;
	}
	
	public override void UpWithoutCheck ()
	{
		isMouseDown=false;
		// During a drag the rigidbody is kinematic so physics does not fight the pointer; on
		// release it falls again.
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().useGravity=true;
			GetComponent<Rigidbody>().isKinematic=false;
		}
	}
	
	public override void Down (GameObject myGO)
	{
		isMouseDown=true;
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().useGravity=false;
			GetComponent<Rigidbody>().isKinematic=true;
		}
		if(IsTouchpad)
		{
			if(Input.touchCount>0)
			{
				Touch t = Input.touches[0];
				// Both positions start equal so the first frame gives no jump.
				tmpPosition=current_pos=t.position;
			}
		}
		else
		tmpPosition=current_pos=Input.mousePosition;
	}	
	
	public void Start ()
	{
		// Without CustomTransform the object moves itself.
		if(!CustomTransform)
		{
			CustomTransform=transform;
		}
		// Locks vertical movement: both limits become the current y.
		if (UseYCoordForHeight)
			MaxHeight = MinHeight = CustomTransform.position.y;
		
		
		// The editor uses the mouse, builds use the first touch.
		IsTouchpad=!Application.isEditor;
		myCamera=Camera.main;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update ()
	{
		base.Update ();
		// While not dragging, both positions follow the pointer so a new drag starts with zero
		// delta.
		if (!isMouseDown) {
				if(!IsTouchpad)
		{
			tmpPosition=current_pos=Input.mousePosition;
		}
		else
		{
			if(Input.touchCount>0)
			{
				tmpPosition=current_pos=Input.touches[0].position;
			}
		}
			return;
		}
		if(!IsTouchpad)
		{
			current_pos=Input.mousePosition;
		}
		else
		{
			if(Input.touchCount>0)
			{
				current_pos=Input.touches[0].position;
			}
		}
		
		if (current_pos == tmpPosition)
			return;
		
		// ScreenToWorldPoint reads z as distance from the camera, so the transform's depth in front
		// of it is passed.
		Vector3 tmp_v=tmpPosition.toVec3(CustomTransform.position.z-myCamera.transform.position.z);
		Vector3 cur_v=current_pos.toVec3(CustomTransform.position.z-myCamera.transform.position.z);
		

		Vector3 scr_tmp_v=myCamera.ScreenToWorldPoint(tmp_v);
		Vector3 scr_cur_v=myCamera.ScreenToWorldPoint(cur_v);
		
	   
		
		Vector3 del=scr_cur_v-scr_tmp_v;
		if (ReverseDirections)
			del *= -1;
		
		
		if(HasMaskSurface)
		{
			
			// ScreenPointToRay uses only x and y, so the 1000 is not used for the ray.
			Vector3 ray_v = (Application.isEditor) ?vec2_to3(Input.mousePosition,1000):vec2_to3(Input.touches[0].position,1000);		
		
			Ray tmpRay=myCamera.ScreenPointToRay(ray_v);
			
			RaycastHit tmp;
			// The hit must be MaskSurface itself within 100 units on lMask; otherwise this frame
			// does not move and tmpPosition is not advanced.
			if(Physics.Raycast(tmpRay,out tmp,100,lMask.value)&&tmp.transform.gameObject==MaskSurface)
			{
				move(del);
			}
			
		}
		else
		{
		
			move(del);
		}
		
	}
	
	private void move(Vector3 delta)
	{
		// Speed 0 follows the pointer exactly; otherwise the delta is scaled by frame time.
		if(speed==0)
		{
			CustomTransform.position += delta;
		}
		else
		{
			CustomTransform.position += delta * Time.deltaTime * speed;
		}
		
		if (CustomTransform.position.y > MaxHeight)
		{
			CustomTransform.position=new Vector3(CustomTransform.position.x, MaxHeight, CustomTransform.position.z);
		}
		
		
		if (CustomTransform.position.y < MinHeight)
		{
			CustomTransform.position=new Vector3(CustomTransform.position.x, MinHeight, CustomTransform.position.z);
		}
		
		// MaxLeft is the upper x bound and MaxRight the lower, defaulting to 1 and -1.
		if (CustomTransform.position.x > MaxLeft)
		{
			CustomTransform.position=new Vector3(MaxLeft, CustomTransform.position.y, CustomTransform.position.z);
		}
		
		
		if (CustomTransform.position.x < MaxRight)
		{
			CustomTransform.position=new Vector3(MaxRight, CustomTransform.position.y, CustomTransform.position.z);
		}
		
		// The reference advances only after a move, so skipped frames add up into the next delta.
		tmpPosition = current_pos;
		if (!MoveToFrontWhileAnimating)
			return;

		// The id is reported only for items that move to the front.
		if (_handler != null)
			_handler.set_current_object(_queue_id);
	}
	
	private Vector3 vec2_to3(Vector2 vec2, float z)
	{
		Vector3 tmp=Vector3.zero;
		tmp.x=vec2.x;
		tmp.y=vec2.y;
		tmp.z=z;
		return tmp;
	}
	
	
	public void set_id(int id, DragableItemsHandler sender)
	{
		// Other items keep id -1.
		if (!MoveToFrontWhileAnimating)
			return;

		_queue_id = id;
		_handler = sender;
	}



	public int id ()
	{
		return _queue_id;
	}




}

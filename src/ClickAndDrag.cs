/*
 * Rotates this object about a fixed pivot point while the first touch drags it. A touch that
 * begins on the object's own collider selects it, sets the shared ClickEventMobile.isLocked flag
 * to block every clickable object, and starts the drag sound. After that, touch moves only update
 * the target point. Each frame, CalcRotate eases the last point toward the target and turns the
 * object by the signed angle between the two points around the pivot. Rotation therefore keeps
 * going briefly after the finger stops. Ending or cancelling the first touch unlocks clicks and
 * stops the sound.
 */
using UnityEngine;

public class ClickAndDrag : MonoBehaviour {

	bool selected = false;
	private Camera cam;

	public float OldRotatedAngle=0;
	
	
	private Vector2 tmpPos;
	private Vector2 targetPos = Vector2.zero;
	private Vector2 globalNewPos = Vector2.zero;
	
	float rotationSpeed=0;   
	
	float speedA = 2.5f;
	float RotatedAngle=0;
	
  	/// Damping of the mouse drag
	public float dumpSpeed;
	
	Vector2 tableCenterPos;
	
	public GameObject Audio;
	
	public float zAngle;
	private float urishAngle;
	
	public void Awake() {
		cam = Camera.main;
		
		// Pivot in screen pixels, the same space as touch positions: a point on the bottom screen
		// edge, 1024 pixels from the left.
		tableCenterPos = new Vector2(1024f, 0f);
		
		
	} 
	
	public void Update () {
		// Rotation runs before the touch checks, so easing continues on frames that have no touch.
		CalcRotate();
		
		if ( Input.touchCount == 0 )
            return;
		
		Touch touch = Input.touches[0];
		
		if( touch.phase == TouchPhase.Began ) {
			Ray ray = cam.ScreenPointToRay(touch.position);
       		 RaycastHit hit;
        
      		 	// Only a hit within 100 units on this object's own collider starts a drag.
      		 	if (Physics.Raycast(ray, out hit, 100.0f) && hit.collider.gameObject == gameObject) {
        			
        			selected = true;
        			Privibex.ClickEventMobile.isLocked = true;
        			tmpPos = touch.position;
        			Audio.GetComponent<AudioSource>().Play();
        			targetPos = touch.position;
        			// All three points start at the same position, so the first CalcRotate angle
        			// is zero and the object does not jump.
        			globalNewPos = touch.position;
        		
        		}
        		
		} else if ( (touch.phase == TouchPhase.Moved ) && selected ) {
			targetPos = touch.position;
			
		} else if( (touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled) ) {
			selected = false;
			Privibex.ClickEventMobile.isLocked = false;
			Audio.GetComponent<AudioSource>().Stop();
		}
		        
	}
	
	public static float AngleSigned(Vector3 v1, Vector3 v2, Vector3 n)
	{
	  return Mathf.Atan2(Vector3.Dot(n, Vector3.Cross(v1, v2)),Vector3.Dot(v1, v2)) * Mathf.Rad2Deg;
	}
	
	public static float AngleArt(Vector2 v1, Vector2 v2, Vector2 n)
	{
	   // The sign says which side of the line from v2 to v1 the point n lies on. For example,
	   // n=(0,0), v2=(1,0), v1=(0,1) gives sign -1 and angle 90, so the result is -90.
	   // Mathf.Sign(0) is 1, so collinear points give a positive angle.
	   float sign = Mathf.Sign((n.x - v2.x)*(v1.y - v2.y) - (n.y - v2.y)*(v1.x - v2.x));
       return sign*Vector2.Angle(v2-n,v1-n);
	}
	
	private void CalcRotate() {
		// A zero target means no drag has started yet. A touch exactly at the screen origin would
		// also read as no drag.
		if (targetPos != Vector2.zero) {
			// Moves a fraction deltaTime*2.5 of the way from the last point toward the target,
			// measured from the pivot. At 60 fps that is about 0.042 per frame. Lerp clamps the
			// fraction at 1.
			globalNewPos = tableCenterPos + Vector2.Lerp(tmpPos - tableCenterPos, targetPos - tableCenterPos, Time.deltaTime * speedA);
			float angle = -1f * AngleArt(globalNewPos, tmpPos, tableCenterPos);
			
			
			// Steps shorter than 0.1 pixel count as no movement.
			if (Vector3.Distance(tmpPos, globalNewPos) < 0.1f) angle = 0;
			
			
			transform.Rotate (Vector3.back, angle);

			tmpPos = globalNewPos;
		}
		
	}
	
}

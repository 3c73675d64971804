/*
 * Turns horizontal swipes that start on empty space into page-turn calls on GUI_MainMenu. When a
 * press misses every collider, it spawns OtherParts at the pointer, three units in front of the
 * main camera. Update reads the mouse or the first touch depending on web, hitCheck decides
 * whether a drag may start, and move fires the page turn. Once a turn fires, isPlaying blocks all
 * further handling, and this class never sets it back to false.
 */
using UnityEngine;

public class OtherPlacesController : MonoBehaviour {

	public GameObject OtherParts;
	public bool isPlaying;
	private Vector2 startPosition;
	private Vector2 movedPosition;
	public GUI_MainMenu GMM;
	public bool web = true;
	public float deltaTouch = 5f;
	public float minY = 1f;
	
	private int missCount;
	
	public void OtherPlaces(Vector3 myVec3){
		Vector3 currentMoveVec = Camera.main.ScreenToWorldPoint(new Vector3(myVec3.x, myVec3.y, 3f));
		Instantiate(OtherParts, currentMoveVec, Quaternion.identity);
	}
	
	private bool isDragable;
	
	// A press on empty space starts a swipe; while it is held the page may turn, and the release ends it.
	void Update(){
		bool began = web ? Input.GetMouseButtonDown(0) : Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began;
		// The release is checked before the isPlaying return, so a drag always ends. Positions
		// come from Input.mousePosition in both modes.
		if(web ? Input.GetMouseButtonUp(0) : Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended) isDragable = false;
		if(isPlaying) return;
		if(began){
			startPosition = movedPosition = Input.mousePosition;
			hitCheck(true);
		}else if(isDragable){
			movedPosition = Input.mousePosition;
			hitCheck(false);
			move();
		}
	}
	
	private void move(){
		
		if(Mathf.Abs(movedPosition.x - startPosition.x) > deltaTouch){
			// With deltaTouch 5, moving more than 5 pixels left calls button 4 if buttons[2] is
			// active; moving right calls button 0 if buttons[0] is active.
			if(startPosition.x - movedPosition.x > 0){//backtofuture
				if(GMM.buttons[2].active){
					GMM.ButtonCall(4, gameObject);
					isPlaying = true;
				}
			}else{//tofuture
				if(GMM.buttons[0].active){
					GMM.ButtonCall(0, gameObject);
					isPlaying = true;
				}
			}
		}
		
	}
	//spawns OtherParts at the pointer when the ray hits nothing
	private void hitCheck(bool forLister){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
        if(!Physics.Raycast(ray, out hit, 100))
		{	
			if(forLister){
				isDragable = true;
				OtherPlaces(Input.mousePosition);
				return;
			}

			// During a drag, every tenth missed frame spawns another one.
			missCount++;
			if(missCount%10 == 0){
				OtherPlaces(Input.mousePosition);
			}
		}
	}
}

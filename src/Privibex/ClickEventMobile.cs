/*
 * Base class for clickable objects. Each frame it turns mouse or touch input into raycasts and
 * calls virtual hooks that subclasses override. A press (mouse down or touch began) that hits this
 * object calls both Down overloads. A release (mouse up, touch ended or cancelled) that hits it
 * calls Click, and every release test ends with UpWithoutCheck. Subclasses set isPlaying to refuse
 * new presses and releases while busy. Either static lock skips input for every instance.
 */
using UnityEngine;

namespace Privibex {
	public class ClickEventMobile : MonoBehaviour{
		[HideInInspector]
		public bool isPlaying=false;
		/// <summary>
		/// Stores the result of the last release raycast.
		/// </summary>
		public RaycastHit hitPoint;
		/// <summary>
		/// When set, rays go through GetGUICamera.GUICam instead of the main camera.
		/// </summary>
		public bool isGUI = false;
		public bool isFiltered = false;
		LayerMask myMask;

		
		//om pressure cooker - make stop
		public static  bool isLocked = false;
		//if 2 objects may be clicked - only one not both at the same time
		public static bool IsLocked = false;
		
		public virtual void Click(GameObject myGO){}
		public virtual void Down(GameObject myGO){}
		public virtual void Down(Vector3 TouchPos) {}
		public virtual void UpWithoutCheck() {}
		

		public void Update() {

			// Both locks are static and shared by all subclasses. ClickAndDrag sets isLocked for
			// the length of a drag.
			if (isLocked) return;
			if (IsLocked) return;

			//windows standalone
			if (Application.isEditor) {
				// Mouse up is checked before mouse down within the same frame.
				if(Input.GetMouseButtonUp(0) && !isPlaying) {
					hitCheck(Input.mousePosition);
				}
			

				if(Input.GetMouseButtonDown(0) && !isPlaying) {
					hitCheckDown(Input.mousePosition);
				}
			}
			//iphone andri touch
			else {
				// Every touch is checked, so each finger can press or release.
				foreach( Touch touch in Input.touches ) {
					if( touch.phase == TouchPhase.Began && !isPlaying) {
						hitCheckDown(touch.position);
					}
					if( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						if (!isPlaying) hitCheck(touch.position);
						
					}
				}
			}
		}


		void hitCheck(Vector3 pos) {

			Ray ray;
			if (isGUI) {
				ray = GetGUICamera.GUICam.ScreenPointToRay(pos);
			}
			
			else ray = Camera.main.ScreenPointToRay(pos);
			//if only for objects with Clickable layer
			 LayerMask mask;
			// Keeps only the Clickable layer. For example, if that were layer 8 the mask would be
			// 256.
			if (isFiltered) mask = 1<< LayerMask.NameToLayer("Clickable");
			else mask = ~0;

			if(Physics.Raycast(ray, out hitPoint, 100.0f, mask.value)) {
				// Only the nearest hit counts, so another collider in front of this object takes
				// the click.
				if( hitPoint.transform.gameObject == gameObject) {
					Click(hitPoint.transform.gameObject);
				}
				
				// Runs on every release, hit or miss, so subclasses can end a press;
				// L9_ClickOnFoamPref destroys its dragged instance here.
				UpWithoutCheck(); //by avatar filter
			}
			else {
				UpWithoutCheck(); //by avatar filter
			}
		}
		
			void hitCheckDown(Vector3 pos) {
				Ray ray;
			if (isGUI) {
				ray = GetGUICamera.GUICam.ScreenPointToRay(pos);
			}
			
			else ray = Camera.main.ScreenPointToRay(pos);

		
			RaycastHit hit;
			//if only for objects with Clickable layer
			 LayerMask mask;
			if (isFiltered) mask = 1<< LayerMask.NameToLayer("Clickable");
			else mask = ~0;

			if(Physics.Raycast(ray, out hit, 100.0f, mask.value)) {
				if( hit.transform.gameObject == gameObject) {
			
					// Both overloads receive the press: the hit object and the screen position.
					Down(hit.transform.gameObject);
					Down(pos);
				}
			}
		}
	}
}

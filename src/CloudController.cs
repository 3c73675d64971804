/*
 * Slides this object along its own x axis at 0.05 units per second in direction dir. Once its
 * local x passes MaxLimit on either side, it wraps to the opposite edge. While isLocked is set, it
 * stays still.
 */
using UnityEngine;

public class CloudController : MonoBehaviour {
	public bool isLocked = false;
	
	float speed = 0.05f;
	public float dir = 1.0f;
	public bool hasRandomMotion = true;
	public float MaxLimit = 2;
	// Use this for initialization
	void Start () {
		if (hasRandomMotion == true) {
			float[] dirs = {1.0f, -1.0f};
			// Random.Range with integer bounds excludes the upper bound, so the index is 0 or 1
			// and the direction is right or left with equal odds.
			dir = dirs[Random.Range(0, 2)];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!isLocked) {
			transform.Translate(dir * Time.deltaTime * speed, 0, 0 );
			
			if (transform.localPosition.x > MaxLimit) {
				// With MaxLimit 2, an x of 2.01 jumps to -2, keeping y and z.
				transform.localPosition = new Vector3(-1 * MaxLimit, transform.localPosition.y, transform.localPosition.z);
			}
			else if (transform.localPosition.x < -1 * MaxLimit) {
				transform.localPosition = new Vector3(MaxLimit, transform.localPosition.y, transform.localPosition.z);
			}
		}
	}
}

/*
 * At start, copies dir and isRandom onto the CloudController of every direct child. Each child
 * needs that component.
 */
using UnityEngine;

public class CloudGroupController : MonoBehaviour {

	public AudioClip ac;
	public float dir = 1f;
	public bool isRandom = true;
	void Start () {
		for (int i=0; i<transform.childCount; i++) {
			Transform child = transform.GetChild(i);
			CloudController cc = child.GetComponent<CloudController>();
			cc.dir = dir;
			cc.hasRandomMotion = isRandom;
		}
	}
}

/*
 * Shrinks the object to a tenth in x and y, with zero z, at start. Its start method hands its
 * animations and delay to AnimationExtensions.PlayWithDelay.
 */
using UnityEngine;

public class L8_FireAnimations : MonoBehaviour {
	
	public Animation[] animations;
	public float delay;
	
	void Start () {
		Vector3 localScale = new Vector3(0.1f, 0.1f, 0);
		transform.localScale = localScale;
	}
	
	public void start () {
		StartCoroutine(AnimationExtensions.PlayWithDelay(animations, delay, null));
	}
}

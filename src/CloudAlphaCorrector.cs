/*
 * Three seconds after start, sets the alpha of the first ParticleAnimator color to 0.04 and keeps
 * its red, green and blue values.
 */
using UnityEngine;

public class CloudAlphaCorrector : MonoBehaviour {

		ParticleAnimator pa;
	public Color[] c;
	void Start () {
		Invoke("setAlpha", 3f);
	}
	
	void setAlpha() {
		pa = GetComponent<ParticleAnimator>();
		
		c = pa.colorAnimation;
		c[0] = new Color(c[0].r, c[0].g, c[0].b, 0.04f);
		
		pa.colorAnimation = c;
	}
	
}

/*
 * Pulses the material's alpha while SignController.draw is set, and holds it at zero otherwise.
 */
using UnityEngine;

public class SignAnimator : MonoBehaviour {
	private Material mt;
	float Alpha;
	float phase;
	// Use this for initialization
	void Start () {
		mt = GetComponent<Renderer>().material;
		mt.color = new Color(mt.color.r,mt.color.g,mt.color.b,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(SignController.draw)
		{
			phase +=Time.deltaTime*SignController.Speed;
			// Maps the sine from -1..1 to 0..1; with Speed 3 one full pulse takes about 2.1 s.
			Alpha = (1+Mathf.Sin(phase))/2.0f;	
			mt.color = new Color(mt.color.r,mt.color.g,mt.color.b,Alpha);
		}
		else
		{
			mt.color = new Color(mt.color.r,mt.color.g,mt.color.b,0);
		}
	}
}

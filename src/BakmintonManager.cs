/*
 * Pauses and resumes a set of animations and this object's audio, toggling on each
 * Bakminton.ClickEvent, and is subscribed to that event only while enabled.
 */
using UnityEngine;

public class BakmintonManager : MonoBehaviour
{
	
	public Animation[] valanAnim;
	private bool isPaused;
	void Start()
	{
		// isPaused starts false, so this first call pauses everything until the first click.
		BakCall(0);
	}
	void OnEnable()
	{
		Bakminton.ClickEvent += BakCall;
	}
	
	void OnDisable()
	{
		Bakminton.ClickEvent -= BakCall;
	}

	
	void BakCall(int id)
	{
        if (isPaused)
        {
            foreach (Animation a in valanAnim)
                a.SetSpeed(1);

            isPaused = false;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            isPaused = true;
			foreach(Animation a in valanAnim)
                a.SetSpeed(0);
            GetComponent<AudioSource>().Stop();
        }
	}
}

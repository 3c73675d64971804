using UnityEngine;
using System.Collections;

public class L3_ClickOnMen : ClickAndPlayAnimation {
	
	public AnimationClip[] AnimationClips;
	
	private bool state = false; 

	
	// Update is called once per frame
	void Update () {
		//super
		base.Update();
	}

	public override void Click (GameObject myGO) {
        start_animation();
     }
	
    void start_animation()
    {
        foreach (Animation a in anm)
        {
            a.Play();
        }

        StartCoroutine("done");
    }

    /// <summary>
    /// Swaps clips after each full play, so the next click plays the opposite pair. AnimationClips
    /// needs 4 entries and anm needs 2.
    /// </summary>
    IEnumerator done()
    {
        yield return new WaitForSeconds(anm[0].clip.length);

        if (state == true)
        {
        	print("doneT");
            anm[0].clip = AnimationClips[0];
            anm[1].clip = AnimationClips[2];
            // PAK PROMENI DVETE animacii na en/off na suptiot
            state = false; // vrati mu ja na ne aktiven
        }
        else 
        {
        	print("doneF");
            anm[0].clip = AnimationClips[1];
            anm[1].clip = AnimationClips[3];
            // PAK PROMENI TUGA
            state = true;
        }
    }
}

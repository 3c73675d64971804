/*
 * Holds back clicks on two scene objects and on the cover while an intro plays. Start disables
 * their click components and starts PlayIntro. PlayIntro waits two seconds, plays anm, waits for
 * the clip's length and then enables all three again.
 */
using UnityEngine;
using System.Collections;
using Privibex;

public class AnimateCoverAutomaticaly : MonoBehaviour
{

    public GameObject Crock;
    public GameObject Zay;
    public Animation anm;


    void Start()
    {
        Crock.GetComponent<ClickAndPlayAnimation>().enabled = false;
        Zay.GetComponent<ClickAndPlayAnimation>().enabled = false;
        GetComponent<CoverClickScript>().enabled = false;
        StartCoroutine("PlayIntro");
    }

    IEnumerator PlayIntro()
    {
        yield return new WaitForSeconds(2);
        anm.Play();

        yield return new WaitForSeconds(anm.clip.length);
        Crock.GetComponent<ClickAndPlayAnimation>().enabled = true;
        Zay.GetComponent<ClickAndPlayAnimation>().enabled = true;
        GetComponent<CoverClickScript>().enabled = true;
    }
	// Update is called once per frame
	void Update () {
	
	}
}

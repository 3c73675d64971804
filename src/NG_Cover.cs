/*
 * Start disables the click components of two objects and of the cover. Each click starts a
 * coroutine that waits for anm's clip length and then enables them again. This class never plays
 * anm itself.
 */
using UnityEngine;
using System.Collections;
using Privibex;

public class NG_Cover : ClickEventMobile
{

    public GameObject Crock;
    public GameObject Zay;
    public Animation anm;


    void Start()
    {
        Crock.GetComponent<ClickAndPlayAnimation>().enabled = false;
        Zay.GetComponent<ClickAndPlayAnimation>().enabled = false;
        GetComponent<CoverClickScript>().enabled = false;
    }

    public override void Click(GameObject myGO)
	{
        StartCoroutine("stop");
    }

    IEnumerator stop()
    {

        yield return new WaitForSeconds(anm.clip.length);
        Crock.GetComponent<ClickAndPlayAnimation>().enabled = true;
        Zay.GetComponent<ClickAndPlayAnimation>().enabled = true;
        GetComponent<CoverClickScript>().enabled = true;
    }

    void Update()
    {
        base.Update();
    }
}

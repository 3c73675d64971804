/*
 * When its own object is clicked, passes its lang code to the MenuController on mc and plays that
 * object's sound.
 */
using UnityEngine;
using Privibex;

public class SelectLanguage : ClickEventMobile
{
    public InitForeignTexture IFT;
    public GameObject mc;
    public string lang = "ua";

    public override void Click(GameObject myGO)
    {
        if (myGO == gameObject)
        {
            mc.GetComponent<MenuController>().Click(lang);
            mc.GetComponent<AudioSource>().Play();
        }
    }

    void Update()
    {
        base.Update();
    }
}

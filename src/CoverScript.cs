using UnityEngine;
using Privibex;

public class CoverScript : ClickEventMobile
{

    public delegate void ButtonHandlerDelegate(int id, GameObject g);
    public static event ButtonHandlerDelegate ButtonCall;
    public int LevelToLoad = 40;

    int fingerCount = 0;
    GameObject ll = null;
    GameObject gui = null;

    public bool web = true;

    /// <summary>
    /// Overridden method for mobile and pc versions
    /// </summary>
    /// <param name="myGO">the gameobject that captures clicks</param>
    public override void Click(GameObject myGO)
    {
        print("Asda");
        // The cover opens only after a language has been chosen, which sets
        // MenuController.isLocked.
        if(!MenuController.isLocked)
            return;

        // Throws if nothing has subscribed to ButtonCall.
        ButtonCall(4, null);
    }

    void Update()
    {
        base.Update();
    }
}

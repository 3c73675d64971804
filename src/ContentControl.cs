/*
 * Level-selection tile. On click it moves a shared highlight frame over itself, locks all tiles,
 * and fades the frame's alpha from 1 to 0 over about a second. It then asks the LevelLoader to
 * load level ID and refreshes the bottom menu buttons. Static fields hold scene objects that are
 * looked up once and shared by every tile.
 */
using UnityEngine;
using Privibex;

public class ContentControl : ClickEventMobile
{

    public static GameObject gui;
    public static GameObject myFrame, FrameCur;
    public int ID;
    public static GameObject LLoader = null;
    public static int currentLevel;
    public static bool Locked;

    float timer = 1;
    bool Animate;

    void Start()
    {
        if (!LLoader)
            LLoader = GameObject.Find("LevelLoader");
        if (!gui)
            gui = GameObject.Find("_GUI_BottomMenu");
        if (!myFrame)
        {
            myFrame = GameObject.Find("myFrame");
            // DontDestroyOnLoad keeps the frame alive across scene loads, so the static reference
            // still points to a live object after the next level loads.
            DontDestroyOnLoad(myFrame);
        }
        if (!FrameCur)
            FrameCur = GameObject.Find("frameLast");

        if (ID == currentLevel)
            FrameCur.transform.position = new Vector3(transform.position.x, transform.position.y, FrameCur.transform.position.z);

        timer = 1;
        // Each tile's Start clears the shared lock, so loading a scene frees clicks again.
        Locked = false;
    }

    public override void Click(GameObject myGO)
	{
        if (Locked)
            return;
        isPlaying = true;
        Animate = true;
        Locked = true;

        #region change frame
        myFrame.transform.position = new Vector3(transform.position.x, transform.position.y, myFrame.transform.position.z);
        myFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
        #endregion
    }

    public void Update()
    {
        base.Update();
        if (Animate)
        {
            if (timer >= 0)
            {
                timer -= Time.deltaTime;
                myFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, timer);
            }
            else
            {
                Animate = false;

                LLoader.GetComponent<LevelLoader>().Load(ID);

                gui.GetComponent<GUI_MainMenu>().checkButtons();
           }
        }
    }
}

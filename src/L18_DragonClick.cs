/*
 * Plays the animations for StartTime seconds and then freezes them. Start runs Starter, which
 * marks isPlaying, waits, and sets every speed to 0. Each click sets speed back to 1 and runs
 * Starter again.
 */
using System.Collections;
using Privibex;
using UnityEngine;

public class L18_DragonClick : ClickEventMobile {

    public Animation[] anm;
    public float StartTime = 1.0f;

    void Pause(bool a)
    {
        if(a)
            foreach (Animation animation in anm)
            {
                animation.SetSpeed(1);
            }
        else
        {
            foreach (Animation animation in anm)
            {
                animation.SetSpeed(0);
            }
        }
    }

    #region API METHODS
    public override void Click(GameObject myGO)
    {
        Pause(true);
        // A click during the wait starts a second Starter, and each one freezes the animations and
        // clears isPlaying when its own wait ends.
        StartCoroutine("Starter");
    }
    #endregion


    void Start()
    {
        StartCoroutine("Starter");
    }

    IEnumerator Starter()
    {
        isPlaying = true;
        yield return new WaitForSeconds(StartTime);
        Pause(false);
        isPlaying = false;
        
    }

    void Update()
    {
        base.Update();
    }
}

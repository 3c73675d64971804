using UnityEngine;
using Privibex;

public class AnimatorController : ClickEventMobile
{
    /// <summary>
    /// If you don't want to call it from it's own game object, you can use another for it's clicks.
    /// </summary>
    public GameObject go;
    /// <summary>
    /// Easiest way to tell, that this is game 2 :)
    /// </summary>
    public bool Game2Anim;
    /// <summary>
    /// Don't forget to set Game2Anim first, then you cat increase the scale.
    /// </summary>
    public float Game2Scale = 1.0f;
    /// <summary>
    /// Even in the same game two animation needs to be played differently, ZDelta can help fix it.
    /// </summary>
    public float Game2ZDelta = -4.0f;
    /// <summary>
    /// Even in the same game two animation needs to be played differently, XDelta can tell, that the stand animation should be faster/slower.
    /// </summary>
    public float Game2XDelta;
    /// <summary>
    /// Animator taken from "go" or, if it is not set, from this game object.
    /// </summary>
    private Animator animator;
    private bool state;
    /// <summary>
    /// Easiest way to tell, that this is game 2, if you don't want to set the Game2Scale
    /// </summary>
    public bool Game2 = false;

    //Bad scripting #1
    private void Start()
    {
        // The Animator is looked up once here, so setting "go" after Start has no effect on which
        // Animator Click drives.
        if (go != null)
            animator = go.GetComponent<Animator>();
        else
            animator = GetComponent<Animator>();
    }

    //Bad scripting #2
    public override void Click(GameObject myGO)
    {
        if (Game2Anim || Game2)
            animator.SetBool("state2", true);
        else
        {
            animator.SetBool("state1", true);
        }
    }

    /// <summary>
    /// event, called in animation - enable colliders, so after ending, player could click.
    /// </summary>
    public void ec()
    {
        // Re-enables every collider under this object, including inactive ones' siblings only if
        // they are active, so clicks work again after the animation.
        foreach (Collider c in transform.GetComponentsInChildren<Collider>())
            c.enabled = true;
    }

    /// <summary>
    /// event, called in animation - stop user clicks untill animation is complete
    /// </summary>
    public void dc()
    {
        // Disabling all child colliders blocks raycast clicks until the animation event ec runs.
        foreach (Collider c in transform.GetComponentsInChildren<Collider>())
            c.enabled = false;
    }
}

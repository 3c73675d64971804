/*
 * Drives the playback speed of looping legacy animations with horizontal drags. While pressed,
 * each frame's x-shift of the pointer from the stored position is scaled by COEF and clamped to
 * MinSpeed..MaxSpeed. When released, Speed decays by about 0.008 per frame down to MinSpeed. Down,
 * Click and UpWithoutCheck only set the pressed flag. In the editor the mouse is read; elsewhere
 * the first touch is used.
 */
using UnityEngine;
using Privibex;

public class L11_DragMom : ClickEventMobile
{
    public Animation[] animations;
    public float Speed = 1;
    public float MinSpeed = 0.2f;
    public float MaxSpeed = 1;

    public bool ReverseDirections;

    const float COEF = 0.0008f;

    bool IsTouchpad;
    Touch current_touch;
    bool is_mouse_down;

    Vector2 tmp_pos;
    Vector2 current_pos;

	// Use this for initialization
	void Start ()
	{
	    IsTouchpad = !Application.isEditor;

	    animations.Play();
	    animations.SetWrapMode(WrapMode.Loop);
        animations.SetNormalizedTime(1.0f);
	    animations.SetSpeed(Speed);
	}

    void Update()
    {
        base.Update();
        if (!is_mouse_down)
        {
            if (!IsTouchpad)
            {
                tmp_pos = Vec3To2(transform.position);
                current_pos = Input.mousePosition;
            }
            else
            {
                if (Input.touchCount > 0)
                {
                    tmp_pos = Vec3To2(transform.position);
                    current_pos = Input.touches[0].position;
                }
            }

            // With the defaults, (1 − 0.2) / 0.008 gives about 100 frames to decay from full speed
            // to MinSpeed.
            Speed -= 0.007999999f;
            if (Speed < MinSpeed) Speed = MinSpeed;
            animations.SetSpeed(Speed);
            return;
        }

        if (!IsTouchpad)
            current_pos = Input.mousePosition;
        else
        {
            if (Input.touchCount > 0)
                current_pos = Input.touches[0].position;
        }

        // When the pointer has not moved, Speed stays as it was.
        if (current_pos == tmp_pos)
            return;

        float shift = current_pos.x - tmp_pos.x;
        if (ReverseDirections)
            shift *= -1;

        // A 500-pixel shift gives 0.4. Shifts under 250 pixels, including any negative shift,
        // clamp up to MinSpeed 0.2, and shifts over 1250 clamp down to MaxSpeed 1.
        Speed = shift * COEF;

        if (Speed > MaxSpeed)
            Speed = MaxSpeed;
        else if (Speed < MinSpeed)
            Speed = MinSpeed;
        animations.SetSpeed(Speed);
        tmp_pos = Vec3To2(transform.position);
    }

    public override void Click(GameObject myGO)
    {
        is_mouse_down = false;
    }

    public override void UpWithoutCheck()
    {
        is_mouse_down = false;
    }

    public override void Down(GameObject myGO)
    {
        is_mouse_down = true;
        if (IsTouchpad)
        {
            if (Input.touchCount > 0)
            {
                Touch t = Input.touches[0];
                // Both positions start at the press point, so the first drag frame measures
                // movement from there.
                tmp_pos = current_pos = t.position;
            }
        }
        else
        {
            tmp_pos = current_pos = Input.mousePosition;
        }
    }

    void PlayAnimations()
    {
        foreach (Animation anim in animations)
        {
            anim.SetSpeed(Speed);
            anim.Play();
        }
    }

    #region methods
    Vector3 Vec2To3(Vector2 vec2, float z)
    {
        Vector3 res = Vector3.zero;
        res.x = vec2.x;
        res.y = vec2.y;
        res.z = z;
        return res;
    }

    Vector2 Vec3To2(Vector3 vec3)
    {
        Vector2 res = Vector2.zero;
        res.x = vec3.x;
        res.y = vec3.y;
        return res;
    }
    #endregion
}

/*
 * Raises the static ButtonCall event with id 4 and this object when a press is released over the
 * object. In web mode it casts a ray from the mouse on left-button up; otherwise it casts one from
 * each touch that has ended. Rays reach 100 units from the main camera.
 */
using UnityEngine;
using Privibex;

public class CoverClickScript : MonoBehaviour
{
    public delegate void ButtonHandlerDelegate(int id, GameObject g);
    public static event ButtonHandlerDelegate ButtonCall;
    public int LevelToLoad = 40;

    int fingerCount = 0;
    GameObject ll = null;
    GameObject gui = null;

    public bool web = true;

    void Click()
    {
        // ButtonCall is invoked without a null check, so at least one handler must be subscribed
        // before a click reaches this line.
        ButtonCall(4, gameObject);
    }
    void Update()
    {
        if (web)
        {
            if (Input.GetMouseButtonUp(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100))
                    if (hit.transform.gameObject == gameObject)
                        Click();
            }
        }
        else
        if (Input.touches.Length > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Ended)
                {
                    var ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, 100))
                        if (hit.transform.gameObject == gameObject)
                            Click();
                }
            }
        }
    }
}

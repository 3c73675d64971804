/*
 * Plays its AudioSource on every collision except the first.
 */
using UnityEngine;

public class L17_Collide : MonoBehaviour
{
    bool ignoreFirst;
    private void OnCollisionEnter()
    {
        if(ignoreFirst)
            GetComponent<AudioSource>().Play();
        ignoreFirst = true;
    }
}

/*
 * Plays a flipbook: at FPS frames per second it assigns the next texture from TextureList to mat,
 * or to this object's renderer material when mat is unset, and loops after the last texture.
 */
using UnityEngine;

public class FrameAnimator : MonoBehaviour
{
    public Texture[] TextureList;
    private float timeCounter = 0.0f;
    public Material mat;
    public float FPS = 6.0f;

    /// <summary>
    /// Starts at 1, so with three textures the sequence shown is 1, 2, 0, 1 and so on.
    /// </summary>
    private int counter = 1;

	private void Update()
	{
		if ((this.timeCounter += Time.deltaTime) >= 1f / this.FPS)
        {
            this.SwitchNext();
            // Resetting to zero drops any leftover time instead of carrying it over.
            this.timeCounter = 0.0f;
        }
	}

	private void SwitchNext()
	{
        if (counter == TextureList.Length)
            counter = 0;

        if (mat)
        {
            mat.mainTexture = TextureList[counter];
        }
        else
        {
            GetComponent<Renderer>().material.mainTexture = TextureList[counter];
        }

        counter++;
	}
}

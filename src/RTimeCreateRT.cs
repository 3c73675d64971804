/*
 * Where render textures are supported, creates a 512x512 ARGB32 render texture with no depth
 * buffer, has this camera draw into it and shows it on fScreen's material. Otherwise it hides
 * fScreen and every fGo hierarchy. OnDestroy unhooks the texture from both and destroys it.
 */
using UnityEngine;

public class RTimeCreateRT : MonoBehaviour {
	
	RenderTexture rt;
	public GameObject fScreen;

	public GameObject[] fGo;

	// Use this for initialization
	void Start () {
		if(SystemInfo.supportsRenderTextures) {
			rt = new RenderTexture(512, 512, 0, RenderTextureFormat.ARGB32);

			GetComponent<Camera>().targetTexture = rt;
			fScreen.GetComponent<Renderer>().material.mainTexture = rt;
		} else {
			fScreen.active = false;
			
			foreach (GameObject o in fGo) {
				o.SetActiveRecursively(false);
			}

		}
		
		
	}
	
	void OnDestroy() {
		// Camera and material are unhooked first so neither keeps a reference to the destroyed
		// texture.
		GetComponent<Camera>().targetTexture = null;
		fScreen.GetComponent<Renderer>().material.mainTexture = null;
	
	
		Destroy(rt);
	}
}

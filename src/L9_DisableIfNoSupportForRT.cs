using UnityEngine;

public class L9_DisableIfNoSupportForRT : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides the object on devices that cannot render to textures.
		gameObject.active = SystemInfo.supportsRenderTextures;
	}
}

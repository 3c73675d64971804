/*
 * At start, sets the main texture for the current LevelLoader.LanguageString, on the assigned
 * material if there is one, otherwise on this renderer's material.
 */
using UnityEngine;

public class InitForeignTexture : MonoBehaviour {

	public Texture TextureUA;
	public Texture TextureRU;
	public Texture TextureEN;

	public Material mat;

	public enum LanguageType : int {UA = 0, RU = 1, EN = 2, UNDEFINED = -1};
	public void Start(){
		switch (LevelLoader.LanguageString) {
		case "ua":
			if(TextureUA != null){
				if(mat == null){
				GetComponent<Renderer>().material.mainTexture = TextureUA;
				}else{
					mat.mainTexture = TextureUA;
				}
			}
			break;
		case "ru":
			if(TextureRU != null){
				if(mat == null){
					GetComponent<Renderer>().material.mainTexture = TextureRU;
				}else{
					mat.mainTexture = TextureRU;
				}
			}
			break;
		case "en":
			if(TextureEN != null){
				if(mat == null){
					GetComponent<Renderer>().material.mainTexture = TextureEN;
				}else{
					mat.mainTexture = TextureEN;
				}
			}
			break;
		// An unknown language, or a null texture for the current one, leaves the texture as it
		// was.
		default:
			return;
		}
	}
}

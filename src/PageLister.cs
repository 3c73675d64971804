/*
 * Runs the page-turn effect: SCam renders into a 1024x1024 RenderTexture made in Start, which
 * TurnPage puts on the left or right turning-page mesh before starting the Animate coroutine.
 * Animate plays the animation, tells LevelLoader to change page and plays the turn sound, then
 * hides the mesh and restores the GUI. GUI_MainMenu.Locked stays true from TurnPage to the end of
 * Animate, so menu presses are ignored during the turn.
 */
using UnityEngine;
using System.Collections;

public class PageLister : MonoBehaviour {
	public GameObject	PageTurnRightGO;
	public GameObject	PageTurnRightMaterial;
	public GameObject	PageTurnLeftGO;
	public GameObject	PageTurnLeftMaterial;
	
	public GameObject	GUIButtons;
	public GameObject	GUIController;
	SkinnedMeshRenderer smR;
	SkinnedMeshRenderer smL;
	
	public GameObject	SCam;
	
	public bool			HasAudio;
	public GameObject	PageTurnSound;
	
	public Animation[] anm;
	
	public OtherPlacesController OPC;
	// Use this for initialization
	void Start () {
		smR = PageTurnRightMaterial . GetComponent<SkinnedMeshRenderer>();
		smL = PageTurnLeftMaterial . GetComponent<SkinnedMeshRenderer>();
		smR.enabled = false;
		smL.enabled = false;
		
		rt = new RenderTexture(1024,1024,16);
    	rt.name = "art";
    	rt.useMipMap = false;
		
		SCam.GetComponent<Camera>().targetTexture = rt;
	}
	
	void OnDestroy () {
		Destroy(rt);
	}
	
	Texture2D ssh;
	bool TurnRight;
	public void TurnPage(bool right)
	{
		TurnRight = right;
		GUI_MainMenu.Locked = true;
		SCam.active = true;
		GUIButtons.SetActiveRecursively(false);
			
		if(TurnRight)
		{
			smR.enabled = true;
			PageTurnRightMaterial.GetComponent<Renderer>().material.SetTexture("_MainTex",rt);
		}
		else
		{
			smL.enabled = true;
			PageTurnLeftMaterial.GetComponent<Renderer>().material.SetTexture("_MainTex",rt);
		}
		StartCoroutine("Animate");
	}
	
	
	RenderTexture rt;
	IEnumerator Animate()
	{
		// Leaves SCam on for roughly two frame times, letting it draw into rt before it is turned
		// off.
		yield return new WaitForSeconds(2*Time.deltaTime);
		
		SCam.active = false;
		
		if(TurnRight)
		{
			smR.enabled = true;
			anm[0].Play();
		}
		else
		{
			smL.enabled = true;
			anm[1].Play();
		}
		if(TurnRight)
		{
			gameObject.GetComponent<LevelLoader>().nextPageL();
		}
		else
		{
			gameObject.GetComponent<LevelLoader>().prevPageL();
		}
		
		
		
		float dTime = 0.4f;
		yield return new WaitForSeconds(dTime);
		
		
		if(HasAudio)  PageTurnSound.GetComponent<AudioSource>().Play();
		
		// Waits out the rest of the "page turn" clip from anm[0]; with a 1 s clip this is 0.6 s
		// after the sound.
		yield return new WaitForSeconds(anm[0]["page turn"].length - dTime);
		
		
		if(TurnRight)
		{
			smR.enabled = false;
		}
		else
		{
			smL.enabled = false;
		}
		
		OPC.isPlaying = false;
		GUIButtons.SetActiveRecursively(true);
		
		
		GUIController.GetComponent<GUI_MainMenu>().checkButtons();
		
		GUI_MainMenu.Locked = false;
		
		System.GC.Collect();
	}
}

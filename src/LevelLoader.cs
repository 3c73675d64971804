using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// loads prefabs on scene according to the current language
/// </summary>
public class LevelLoader : MonoBehaviour {


	public GameObject GUIController;
	public PageLister PageLister;
	public static int CurrentLevelID;//current level index
	public int StartupLevelID;//which level should be set when scene starts
	public Camera PageTurnCamera;//camera that keeps page turnidg
	
	public List<GameObject> CurrentPrefabList;//prefabs on current scene
	public int[] OrthoCamPages;//indexes of pages that need orthographic camera
	public Vector3[] Gravity;//each level can have unique gravity
	public int[] LevelIndexList;//only for loading books
	public bool reCalcGUI = false;
	
	private string ProjectString = "mom";//project name (apposite to book name)
	public static string LanguageString = "ru";//possible locales
	
	/// <summary>
	/// Gets the identifier of LevelIndexList's element
	/// </summary>
	/// <returns>element index.</returns>
	private int GetId(int id){
		for(int i = 0; i<LevelIndexList.Length;i++){
			if(id == LevelIndexList[i]){
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// loads prefab with passed id
	/// </summary>
	public void Load(int id){
		
		// Load(-1) returns before unloading, so the current page stays.
		if(id == -1){
			return;
		}
		
		// Unloading first clears the old narration clip; the new prefab's TextSoundLoader then
		// sets its clip in Awake during Instantiate below.
		UnLoadCurrentLevel();
		CurrentLevelID = GetId(id);
		string resource = "Prefabs/" + ProjectString + "_" + id + "/" + ProjectString + "_" + id;//prefab location in assets
		//"Prefabs/<ProjectString>_<bookId>/<ProjectString>_<bookId>"
		GameObject LoadObj = (GameObject)Resources.Load(resource);
		
		// A prefab without a suffix serves every language; otherwise the localized one is tried,
		// e.g. "Prefabs/mom_5/mom_5_en".
		if(LoadObj == null){
			LoadObj =  (GameObject)Resources.Load(resource + "_" + LanguageString);
			if(LoadObj == null){
				print ("Asset Not Found: " + resource + "_" + LanguageString);
				return;
			}
		}
		
		GameObject tGameObject = Instantiate<GameObject>(LoadObj);//create gameobject from resouce
		if(tGameObject!=null){
			CurrentPrefabList.Add(tGameObject);
		}else{
			print ("No Prefab For Level: " + id);
			return;
		}
		
		//if current id is in OrthoCamPages
		bool changedCam = false;
		
		// Matches the page id itself, not its position in LevelIndexList.
		foreach(int element in OrthoCamPages){
			if(element == id){
				changedCam = true;
			}
		}
		
		//set camera orthographic mode
		if(changedCam){
			Camera.main.orthographic =  true;
			Camera.main.orthographicSize = 1f;
			PageTurnCamera.orthographic = true;
			PageTurnCamera.orthographicSize = 1f;
		}else{//set camera perspective mode
			Camera.main.orthographic =  false;
			Camera.main.fieldOfView = 30;
			PageTurnCamera.orthographic = false;
			PageTurnCamera.fieldOfView = 30;
		}
		
		// Gravity is indexed by position, so it needs one entry per LevelIndexList slot; a zero
		// entry means standard Earth gravity.
		if(Gravity[CurrentLevelID] == Vector3.zero){
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}else{
			Physics.gravity = Gravity[CurrentLevelID];
		}
	}
	//load level on start
	private void Start(){
		// StartupLevelID is a position in LevelIndexList, not a page id.
		Load(LevelIndexList[StartupLevelID]);
		// Buttons are checked only after the first page exists.
		GUIController.GetComponent<GUI_MainMenu>().checkButtons();
	}
	
	public void setAudioSource(AudioClip ac){
		GetComponent<AudioSource>().clip = ac;
	}
	
	/// <summary>
	/// function for turn page next button
	/// </summary>
	public void NextPage(){
		this.PageLister.TurnPage(true);
	}
	/// <summary>
	/// function for turn page prev button
	/// </summary>
	public void PrevPage(){
		this.PageLister.TurnPage(false);
	}
	//Load prev level
	public void prevPageL(){
		if(CurrentLevelID<1)return;
		UnLoadCurrentLevel();
		CurrentLevelID--;
		Load(LevelIndexList[CurrentLevelID]);
	}
	//Load next level
	public void nextPageL(){
		if(CurrentLevelID == 33)return;
		UnLoadCurrentLevel();
		CurrentLevelID++;
		Load(LevelIndexList[CurrentLevelID]);
	}
	/// <summary>
	/// unloads the current level
	/// </summary>
	private void UnLoadCurrentLevel(){
		
		// Destroy takes effect at the end of the frame; clearing the list drops the references
		// now.
		for(int i = 0; i < CurrentPrefabList.Count; i++){
			Destroy(CurrentPrefabList[i]);
			CurrentPrefabList[i] = null;
		}
		CurrentPrefabList.Clear();
		
		if(GetComponent<AudioSource>().clip){
			GetComponent<AudioSource>().clip = null;
		}
	}
	
	public void PlayTextAudio(){
		if(GetComponent<AudioSource>().clip != null){
			GetComponent<AudioSource>().Play();
		}
	}
	
	public void StopTextAudio(){
		if(GetComponent<AudioSource>().clip != null){
			GetComponent<AudioSource>().Stop();
		}
	}
}

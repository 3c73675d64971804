/*
 * Routes numbered button presses from three click sources to page navigation, text audio, a load
 * of level 38 and the sign toggle, and sets which buttons show for the current level. While the
 * static Locked flag is true, which PageLister holds during a page turn, every press is ignored.
 * Update watches textStarted so the play button comes back once the text audio stops.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUI_MainMenu : MonoBehaviour {
	public LevelLoader LevelLoader;
	bool isAudioPlaying = false;
	public GameObject[] buttons;
	
	public static bool Locked = false;
	
	public GameObject StopButton;
	public GameObject PlayButton;
	
	public GameObject EyeButton;
	
	void OnEnable()
    {
		// Adding here and removing equal delegates in OnDisable keeps presses from reaching a
		// disabled menu or arriving twice.
		CoverScript.ButtonCall += 		new CoverScript.ButtonHandlerDelegate(ButtonCall);
		CoverClickScript.ButtonCall += 	new CoverClickScript.ButtonHandlerDelegate(ButtonCall);
		
		ClickOnGUI.ButtonCallEvent += 	new ClickOnGUI.ButtonCall(ButtonCall);
    }
	
	void OnDisable()
    {
		CoverScript.ButtonCall -= 		new CoverScript.ButtonHandlerDelegate(ButtonCall);
		CoverClickScript.ButtonCall -= 	new CoverClickScript.ButtonHandlerDelegate(ButtonCall);
		
		ClickOnGUI.ButtonCallEvent -= 	new ClickOnGUI.ButtonCall(ButtonCall);
    }
			
	public void ButtonCall(int id,GameObject myGO)
	{
		if(Locked)return;
		
		//prev
		if(id==0)
		{
			LevelLoader.PrevPage();
			isAudioPlaying = false;
		}
		//sound
		else if(id==1)
		{
			if(!isAudioPlaying)
			{
				LevelLoader.PlayTextAudio();
				isAudioPlaying = true;
				StopButton.active=true;
				PlayButton.active=false;
				textStarted=true;
			}
			else
			{
				textStarted=false;
				LevelLoader.StopTextAudio();
				isAudioPlaying = false;
				
				StopButton.active=false;
				PlayButton.active=true;
			}
		}
		//color
		else if(id==2)
		{
			ContentControl.currentLevel = LevelLoader.LevelIndexList[LevelLoader.CurrentLevelID];
			LevelLoader.Load(38);
			checkButtons();
		}
		else if(id==3)
		{
			SignController.draw = !SignController.draw;
		}
		//next
		else if(id==4)
		{
			LevelLoader.NextPage();
			isAudioPlaying = false;
		}
	}
	
	/// <summary>
	/// Turns everything on and shows play only if the loader's AudioSource has a clip, then hides
	/// by level: all on 0 and 1 (1 keeps buttons 0 and 2), the eye on 2, 32, 33 and 40, plus button
	/// 1 on 2 and button 2 on 33.
	/// </summary>
	public void checkButtons()
	{
		foreach(GameObject g in buttons)g.active = true;
		EyeButton.active = true;
		
		if(LevelLoader.GetComponent<AudioSource>().clip)
		{
			StopButton.active = false;
			PlayButton.active = true;
		}
		else
		{
			StopButton.active = false;
			PlayButton.active = false;
		}
		if(LevelLoader.CurrentLevelID == 0 || LevelLoader.CurrentLevelID == 1)
		{
			foreach(GameObject g in buttons)g.active = false;
			StopButton.active = false;
			PlayButton.active = false;
			EyeButton.active  = false;
			if(LevelLoader.CurrentLevelID == 1)
			{
				buttons[0].active = true;
				buttons[2].active = true;
			}
		}
		else
		{
			if(LevelLoader.CurrentLevelID==2){buttons[1].active = false;EyeButton.active  = false;}
			//other colorings
			if(LevelLoader.CurrentLevelID == 32 || LevelLoader.CurrentLevelID == 40){EyeButton.active  = false;}
			
			// extra
			if(LevelLoader.CurrentLevelID == 33){buttons[2].active = false;EyeButton.active  = false;}
		}
	}
	
	
	
	
	bool textStarted=false;
	void Update()
	{
		// Resets the buttons to the play state when audio started by id 1 ends by itself.
		if(textStarted && !LevelLoader.GetComponent<AudioSource>().isPlaying)
		{
			textStarted=false;
			isAudioPlaying = false;
			StopButton.active=false;
			PlayButton.active=true;
		}
	}
}

/*
 * Editor-only overlay: on other platforms it removes itself, and in the editor it draws box r, a
 * label and marker at each listed resolution's bottom-right corner, and the current screen size at
 * top left.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class mysetRes : MonoBehaviour{
	
	static KeyValuePair<int,int>[] resolutions= {
		new  KeyValuePair<int,int>( 1024,  768 )
		};
	
	public Rect r;
	
	void Start()
	{
		if(Application.platform != RuntimePlatform.OSXEditor && 
			Application.platform != RuntimePlatform.WindowsEditor)
			Destroy(this);
	}	
	void OnGUI()
	{
		if(Application.platform != RuntimePlatform.OSXEditor && 
			Application.platform != RuntimePlatform.WindowsEditor)return;
	
		
		GUI.Box(r,string.Empty);
		GUIStyle myStyle = new GUIStyle();
		myStyle.alignment = TextAnchor.LowerRight;
		foreach (KeyValuePair<int, int> resolution in resolutions)
        {
			// For 1024x768 the 80x15 label area starts at (929, 753).
			GUILayout.BeginArea(new Rect(resolution.Key-1*80-15, resolution.Value-15*1, 1*80, 1*15));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();			
      		GUILayout.Label(resolution.Key + " x " + resolution.Value,
			 myStyle, GUILayout.ExpandHeight(true));
			GUILayout.EndHorizontal();
		    GUILayout.EndArea();
			
			
			GUI.color = new Color(1,1,1,0.9f);
		    // The 5x5 marker for 1024x768 sits at (1017, 761).
		    GUI.Box(new Rect(resolution.Key-2*5+3, resolution.Value-2*4+1, 5, 5 ), string.Empty);
			GUI.color = new Color(1,1,1,1);
		}
		
		GUI.Label(new Rect(0,0,150,20),Screen.width+"x"+Screen.height);
	}
}

/*
 * Runs the main menu and settings screens with immediate-mode GUI, in two language variants chosen
 * by lang. Start restores the language, quality level and control type from PlayerPrefs. OnGUI
 * then branches on lang and on window: 0 is the main menu, 1 the settings page, and 3, only in the
 * lang 0 branch, a credits page. Changes to language, quality and control type are written
 * straight back under the same keys Start reads, so they survive a restart.
 */
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour {	

	/// <summary>
	/// 0 selects the plain styles and 1 the *rus styles; the value also picks which half of OnGUI
	/// runs.
	/// </summary>
	public int lang = 0;

	//GUI
	public int window;
	public GUISkin skin;
	public GUIStyle style;
	public GUIStyle stylerus;
	public GUIStyle style1;
	public GUIStyle style1rus;
	public GUIStyle style2rus;
	public GUIStyle style2;
	public GUIStyle style3;
	public GUIStyle style4;
	public GUIStyle style5;
	public GUIStyle style11;
	public GUIStyle style12;
	public GUIStyle credits;
	public GUIStyle good;
	public GUIStyle goodrus;
	public GUIStyle fantastikl;
	public GUIStyle fantastiklrus;
	public GUIStyle goodl;
	public GUIStyle goodlrus;
	public GUIStyle fantastik;
	public GUIStyle fantastikrus;
	public GUIStyle accel;
	public GUIStyle accelrus;
	public GUIStyle buttons;
	public GUIStyle buttonsrus;
	
	
	/// <summary>
	/// Control type saved as "controlltype": 1 after the accel button, 0 after the buttons button.
	/// It picks which highlight label is drawn.
	/// </summary>
	public int lableactive;
	/// <summary>
	/// Quality choice written to "quality" by the settings toggles: 0 for Good, 1 for Beautiful.
	/// </summary>
	public int grafickaktive;
	
	public GUIStyle accell;
	public GUIStyle accellrus;
	public GUIStyle buttonsl;
	public GUIStyle buttonslrus;
	
	
	public int graficssettings;
	
	public GUIStyle fon2;
	public GUIStyle fon2rus;
	public GUIStyle fon3;
	public GUIStyle back;
	public GUIStyle backrus;
	
	public GUIStyle black;
	public GUIStyle help;
	
	
	public GUIStyle linkgame;
		
	void Start(){
		lang = PlayerPrefs.GetInt ("lang");
	
	
		graficssettings = PlayerPrefs.GetInt ("quality");
		lableactive = PlayerPrefs.GetInt ("controlltype");
		// Only 0 and 1 map to a level; any other stored value leaves the current quality level as
		// it is.
		if (graficssettings == 0) QualitySettings.currentLevel = QualityLevel.Good;
		else if (graficssettings == 1) QualitySettings.currentLevel = QualityLevel.Beautiful;
	}
	
	void OnGUI() {
	 		
		GUI.skin = skin;
		

		// Backgrounds are drawn before any AutoResize call, so their full-screen rects use real
		// pixels.
		if (window == 0 && lang == 0)GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", style);
		if (window == 0 && lang == 1)GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", stylerus);
		if (window == 1 && lang == 1)GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", fon2rus);
		   
	 if (lang == 0) {
		   

		
		if (window == 0) {
		
			AutoResize(480, 320);
		
			// Both language buttons share the help style. A choice is saved at once and takes
			// effect when the next OnGUI pass enters the other lang branch.
			if (GUI.Button(new Rect(402, 290,35, 30),"", help)) 
			{
				lang = 0;
				PlayerPrefs.SetInt ("lang", lang);
			}else if (GUI.Button(new Rect(442, 290,35, 30),"", help)) 
			{
				lang = 1;
				PlayerPrefs.SetInt ("lang", lang);
			}

	     if (GUI.Button(new Rect(299,113, 164, 16), "", style2))
         {
			 Application.LoadLevel(2);
		 }
		 
		 

		if (GUI.Button(new Rect(358,149, 106, 16),"", style1))
         {
			 window = 1;	
		 } 
		 
		 
		 
		 
		 GUI.Label(new Rect(0,40, 480, 65), "",style4);
		 GUI.Label(new Rect(364,280, 111, 32), "",style5);
		 
		 if (GUI.Button(new Rect(5,295, 30, 30),"", style3))
         {
			 
			 Application.Quit();
		 } 
		
		} 
		if (window == 3){
			   GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "",credits);	
			AutoResize(480, 320);
			if (GUI.Button(new Rect(10, 270, 100, 18),"",back))
         {
			 
			 window = 0;
		 } 
		}
		
		
		
		if (window == 1) {
			
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", fon2);
			
			if (window == 1) {
					AutoResize(480, 320);
					// The slider edits AudioListener.volume directly, within the 0 to 1 range.
					AudioListener.volume = GUI.HorizontalSlider(new Rect(125,270,245,45), AudioListener.volume, 0, 1);
					
					// GUI.Toggle returns the shown state, which is on while Good is the current
					// level. So this body runs on every pass while Good is active, not only on a
					// click, and rewrites the same values.
					if (GUI.Toggle (new Rect (124,157,71,16), QualitySettings.currentLevel == QualityLevel.Good, "",good)) {
	              		QualitySettings.currentLevel = QualityLevel.Good;
						grafickaktive = 0;
						PlayerPrefs.SetInt ("quality", grafickaktive);
					}
					if (GUI.Toggle (new Rect (125,190,141,16), QualitySettings.currentLevel == QualityLevel.Beautiful, "",fantastik))  {
						QualitySettings.currentLevel = QualityLevel.Beautiful;
						grafickaktive = 1;
						PlayerPrefs.SetInt ("quality", grafickaktive);
					}
					
					// Drawn after the toggles, so the highlight label sits on top of the chosen
					// one.
					if (grafickaktive == 0) GUI.Label(new Rect (124,157,71,16),"",goodl);
					else if (grafickaktive == 1) GUI.Label(new Rect (125,190,141,16),"",fantastikl);
					
					// Each control button saves its choice at once; the label below marks
					// whichever is active.
					if (GUI.Button(new Rect (246,131,216,18),"",accel)){
						lableactive = 1;
						 PlayerPrefs.SetInt ("controlltype", lableactive);
					}
					if (GUI.Button(new Rect (293,153,123,18),"",buttons)){
						lableactive = 0;
						PlayerPrefs.SetInt ("controlltype", lableactive);
					}
					
					if (lableactive == 1)GUI.Label(new Rect (246,131,216,18),"",accell);
					else if (lableactive == 0)GUI.Label(new Rect (293,153,123,18),"",buttonsl);
					
					 if (GUI.Button(new Rect (15,289,74,18),"",back)){
					   	window = 0;
					}
				
				}
		}
		
	 } else if (lang == 1) {
	 		// In this branch the scaling and the language buttons come before the window check, so
	 		// both buttons show on the settings page as well as the main menu.
	 		AutoResize(480, 320);
		
			if (GUI.Button(new Rect(402, 290,35, 30),"", help)) 
			{
				lang = 0;
				PlayerPrefs.SetInt ("lang", lang);
			}else if (GUI.Button(new Rect(442, 290,35, 30),"", help)) 
			{
				lang = 1;
				PlayerPrefs.SetInt ("lang", lang);
			}
		
		if (window == 0) {
			if (GUI.Button(new Rect( 375,114, 88, 14), "",style2rus))
         {
			 Application.LoadLevel(2);
		 }
		 
		
		if (GUI.Button(new Rect( 384,152, 81, 14),"",style1rus))
         {
			 window = 1;	
		 } 
		 
		 
		 
		 
		 if (GUI.Button(new Rect(5,295, 30, 30),"", style3))
         {
			 
			 Application.Quit();
		 } 
     	}
		
		if (window == 1) {
				AutoResize(480, 320);
				      	AudioListener.volume = GUI.HorizontalSlider(new Rect(125,270,245,45), AudioListener.volume, 0, 1);
							
					// Same toggle behaviour as the lang 0 settings, with its own positions and
					// *rus styles.
					if (GUI.Toggle (new Rect (124,127,71,16), QualitySettings.currentLevel == QualityLevel.Good, "",goodrus)) {
	              		QualitySettings.currentLevel = QualityLevel.Good;
						grafickaktive = 0;
						PlayerPrefs.SetInt ("quality", grafickaktive);
					}
					if (GUI.Toggle (new Rect (125,155,71,16), QualitySettings.currentLevel == QualityLevel.Beautiful, "",fantastikrus))  {
						QualitySettings.currentLevel = QualityLevel.Beautiful;
						grafickaktive = 1;
						PlayerPrefs.SetInt ("quality", grafickaktive);
					}
					
					if (grafickaktive == 0) GUI.Label(new Rect (126,131,65,15),"",goodlrus);
					else if (grafickaktive == 1) GUI.Label(new Rect (125,154,43,15),"",fantastiklrus);
					
					if (GUI.Button(new Rect (280,131,123,18),"",accelrus)){
						lableactive = 1;
						 PlayerPrefs.SetInt ("controlltype", lableactive);
					}
					if (GUI.Button(new Rect (280,153,123,18),"",buttonsrus)){
						lableactive = 0;
						PlayerPrefs.SetInt ("controlltype", lableactive);
					}
					
					if (lableactive == 1)GUI.Label(new Rect (290,131,54,13),"",accellrus);
					else if (lableactive == 0)GUI.Label(new Rect (290,154,54,13),"",buttonslrus);
					
					 if (GUI.Button(new Rect (23,291,49,16),"",backrus)){
					   	window = 0;
					}
		}
			    	
		}
	}
	
	/// <summary>
	/// Maps the 480x320 layout to the screen. At 800x480 the ratio is about (1.667, 1.5), so x=402
	/// lands near 670.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	} 
}

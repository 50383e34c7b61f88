/*
 * Draws the car shop screen with immediate-mode GUI. OnGUI switches on window to show one of three
 * things: the language-specific background with a grid of seven car buttons, a not-enough-money
 * overlay, or a help overlay. Each car button compares the persistent BrainScript's MoneyCount
 * with a price. On success it records the car number in selectedPlayerCar, clears token and loads
 * scene 3.
 */
using UnityEngine;

[System.Serializable]
public class CarSelection : MonoBehaviour {
	
	//BrainScript
	private BrainScript theBrain;
	
	//GUI
	public int window;
	public GUISkin style;
	public GUIStyle fon;
	public GUIStyle fonrus;
	public GUIStyle money;
	public GUIStyle car1;
	public GUIStyle noten;
	public GUIStyle notenrus;
	
	public GUIStyle help;
	public GUIStyle helprus;
	
	public GUISkin style15;
	
	public GUIStyle back;
	public GUIStyle backrus;
	
	public GUIStyle sloadscr;
	
	public int moneycar;
	
	public int nothavemoney;
	
	/// <summary>
	/// Language index read from PlayerPrefs "lang": 0 draws the plain styles, 1 the *rus styles.
	/// </summary>
	public int lang;
	
	void Start(){
	// Read only once, so a change made elsewhere shows only after this scene is loaded again.
	lang = PlayerPrefs.GetInt ("lang");
	}
	
	void Awake(){
		// Found in Awake, before any OnGUI call reads MoneyCount or writes selectedPlayerCar.
		theBrain = (BrainScript)GameObject.FindObjectOfType(typeof(BrainScript));
	}
	
	void OnGUI() {
		
			if (window == 0 ) {
				if (lang == 0) {
					// Drawn before AutoResize, so this full-screen box uses real screen pixels.
					GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", fon);
					
					AutoResize(480, 320);
					
					if (GUI.Button(new Rect(15,289, 74, 18),"",back)){
						Application.LoadLevel(1);
					} 
				
				} else if (lang == 1) {
					GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", fonrus);
					
					AutoResize(480, 320);	
					
					if (GUI.Button(new Rect(23,291, 49, 16),"",backrus)){
						Application.LoadLevel(1);
					} 
				}
					
					GUI.skin = style;	
					AutoResize(480, 320);
					GUI.Box(new Rect(210,275, 500, 50), ""+theBrain.MoneyCount,money);
					
					// Car 1 has no price check, so it can always be chosen.
					if (GUI.Button(new Rect(15,117, 90, 60),"",car1)){
						theBrain.selectedPlayerCar = 1;
						window = 2;
						theBrain.token = 0;
						Application.LoadLevel(3);
					} 
					
					// Prices for cars 2 to 7 are 20, 40, 60, 80, 100 and 150. MoneyCount is only
					// compared here, never reduced. With 50 money, cars 2 and 3 load scene 3, and
					// car 4 opens the overlay.
					if (GUI.Button(new Rect(128,117, 90, 60),"",car1)){
						if (theBrain.MoneyCount >= 20) 
						{	
							theBrain.selectedPlayerCar = 2;
							window = 2;
							theBrain.token = 0;
							Application.LoadLevel(3);
						} else if (theBrain.MoneyCount < 20) {
							window = 1;
						}
					} 
					if (GUI.Button(new Rect(243,117, 90, 60),"",car1)){
						
						if (theBrain.MoneyCount >= 40) 
						{	
							theBrain.selectedPlayerCar = 3;
							window = 2;
							theBrain.token = 0;
							Application.LoadLevel(3);
						} else if (theBrain.MoneyCount < 40) {
							window = 1;
						}
					} 
					
					if (GUI.Button(new Rect(15,205, 90, 60),"",car1)){
						
						if (theBrain.MoneyCount >= 60) 
						{	
							theBrain.selectedPlayerCar = 4;
							window = 2;
							theBrain.token = 0;
							Application.LoadLevel(3);
						} else if (theBrain.MoneyCount < 60) {
							window = 1;
						}
					} 
					
					if (GUI.Button(new Rect(128,205, 90, 60),"",car1)){
						
						if (theBrain.MoneyCount >= 80) 
						{	
							theBrain.selectedPlayerCar = 5;
							window = 2;
							theBrain.token = 0;
							Application.LoadLevel(3);
						} else if (theBrain.MoneyCount < 80) {
							window = 1;
						}
					} 
					if (GUI.Button(new Rect(243,205, 90, 60),"",car1)){
						if (theBrain.MoneyCount >= 100) 
						{	
							theBrain.selectedPlayerCar = 6;
							window = 2;
							theBrain.token = 0;
							Application.LoadLevel(3);
						} else if (theBrain.MoneyCount < 100) {
							window = 1;
						}
					}
					if (GUI.Button(new Rect(365,119, 95, 62),"",car1)){
						
						if (theBrain.MoneyCount >= 150) 
						{	
							theBrain.selectedPlayerCar = 7;
							window = 2;
							theBrain.token = 0;
							Application.LoadLevel(3);
						} else if (theBrain.MoneyCount < 150) {
							window = 1;
						}
					} 
						
			        	if (window == 4) {
			        		AutoResize(480, 320);
					 		GUI.Box (new Rect (115, 111, 250, 98), "",sloadscr);
					 		
					 		if (GUI.Button(new Rect(190,183, 100, 50),"",back)){
					   			window = 0;
							}
			        	}
					}
					
			// Window 1 is a full-screen button, so a click anywhere returns to the car grid.
			if (window == 1) {
				if (lang == 0 && GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "",noten)){
						window = 0;
				} if (lang == 1 && GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "",notenrus)){
						window = 0;
				}
			}
			
			if (window == 2) {
				// Window 2 is set only together with Application.LoadLevel(3), so this overlay
				// marks a load in progress.
				if (lang == 0) GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "",help);
				if (lang == 1) GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "",helprus);
			}
			
	}
	/// <summary>
	/// Scales all later GUI drawing from a fixed 480x320 layout to the real screen. On a 960x640
	/// screen the ratio is (2,2), so a rect at (15,289) is drawn at (30,578). Width and height
	/// scale independently, so other aspect ratios stretch.
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}
	
}

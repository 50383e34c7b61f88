/*
 * Shows a scrolling list of car buttons and swaps the displayed car model to match. Awake reads
 * selectedPlayerCar from the persistent BrainScript. For car 1 or 2, it removes objects tagged
 * player to player10 and then spawns the matching prefab. Pressing a car button repeats the same
 * swap and stores the new choice back in BrainScript. Next sets window to 4, which draws the
 * loading box and loads scene 4; Back loads scene 1.
 */
using UnityEngine;

[System.Serializable]
public class carlist2 : MonoBehaviour
{
	//BrainScript
	private BrainScript theBrain;

	//GUI
	public int window;
	public GUISkin style;
	public GUIStyle car1;
	public GUIStyle car2;
	public GUIStyle car3;
	public GUIStyle car4;
	public GUIStyle car5;
	public GUIStyle car6;
	public GUIStyle car7;
	public GUIStyle car8;
	public GUIStyle car9;
	public GUIStyle car10;
	public GUIStyle car11;

	public GUIStyle back;
	public GUIStyle next;

	public GUIStyle sloadscr;
	
	//object
	public Transform CAR1;
	public Transform CAR2;
	public Transform CAR3;
	public Transform CAR4;
	public Transform CAR5;
	public Transform CAR6;
	public Transform CAR7;
	public Transform CAR8;
	public Transform CAR9;
	public Transform CAR10;
	public Transform CAR11;


	//scrollview
	public Vector2 scrollPosition;

	public GUIStyle scrollPosition2;
	
	void Awake(){
		theBrain = (BrainScript)GameObject.FindObjectOfType(typeof(BrainScript));
		
		if(theBrain.selectedPlayerCar == 1) {		
			// FindWithTag returns one object per tag, so each call removes at most one object with
			// that tag before the new prefab appears.
			Destroy(GameObject.FindWithTag("player")); 
			Destroy(GameObject.FindWithTag("player1"));  
			Destroy(GameObject.FindWithTag("player2"));  
			Destroy(GameObject.FindWithTag("player3"));  
			Destroy(GameObject.FindWithTag("player4"));  
			Destroy(GameObject.FindWithTag("player5"));  
			Destroy(GameObject.FindWithTag("player6"));  
			Destroy(GameObject.FindWithTag("player7"));  
			Destroy(GameObject.FindWithTag("player8"));  
			Destroy(GameObject.FindWithTag("player9"));  
			Destroy(GameObject.FindWithTag("player10"));  
			// Spawned with no rotation at a fixed world position; car 2 uses a slightly different
			// position.
			Instantiate(CAR1,new Vector3(1419.285f,361.318f,1477.199f),Quaternion.identity);		
		} 
		
		// Any other selectedPlayerCar value leaves the tagged objects untouched.
		if(theBrain.selectedPlayerCar == 2) {		
			Destroy(GameObject.FindWithTag("player")); 
			Destroy(GameObject.FindWithTag("player1"));  
			Destroy(GameObject.FindWithTag("player2"));  
			Destroy(GameObject.FindWithTag("player3"));  
			Destroy(GameObject.FindWithTag("player4"));  
			Destroy(GameObject.FindWithTag("player5"));  
			Destroy(GameObject.FindWithTag("player6"));  
			Destroy(GameObject.FindWithTag("player7"));  
			Destroy(GameObject.FindWithTag("player8"));  
			Destroy(GameObject.FindWithTag("player9"));  
			Destroy(GameObject.FindWithTag("player10"));  
			Instantiate(CAR2,new Vector3(1418.556f,360.4108f,1478.139f),Quaternion.identity);		
		}			
	}
	
	void OnGUI() {
	
		GUI.skin = style;
		AutoResize(480, 320);

        // Next only sets window here; the scene load happens at the end of OnGUI, after the list
        // is drawn.
        if(GUI.Button(new Rect( 370,280 , 100, 30), "",next)){ 
     	window = 4;
     	}		
		if(GUI.Button(new Rect(10,280 , 100, 30), "",back)){ 
		Application.LoadLevel(1);
		}
		
		
		// The viewport is 480x270 at y=10, and the 770-high content lets the list scroll
		// vertically. Assigning the result back to scrollPosition keeps the offset between passes.
		scrollPosition = GUI.BeginScrollView(new Rect(0,10,480,270), scrollPosition, new Rect(0,0,200,770));
			
			// GUI.Button is evaluated first, so the button is always drawn; the MoneyCount >= 0
			// test only gates the action.
			if (GUI.Button (new Rect (350,0, 100, 50), "",car1)&& (theBrain.MoneyCount >= 0)) 
			{
				Destroy(GameObject.FindWithTag("player")); 
				Destroy(GameObject.FindWithTag("player1"));  
				Destroy(GameObject.FindWithTag("player2"));  
				Destroy(GameObject.FindWithTag("player3"));  
				Destroy(GameObject.FindWithTag("player4"));  
				Destroy(GameObject.FindWithTag("player5"));  
				Destroy(GameObject.FindWithTag("player6"));  
				Destroy(GameObject.FindWithTag("player7"));  
				Destroy(GameObject.FindWithTag("player8"));  
				Destroy(GameObject.FindWithTag("player9"));  
				Destroy(GameObject.FindWithTag("player10"));  
				Instantiate(CAR1,new Vector3(1419.285f,361.318f,1477.199f),Quaternion.identity);
				// Stored in the persistent BrainScript, so Awake spawns the same car when this
				// scene loads again.
				theBrain.selectedPlayerCar = 1;
			}
			
			if (GUI.Button (new Rect (350,70, 100, 50), "",car2)&& (theBrain.MoneyCount >= 0)) 
			{
				Destroy(GameObject.FindWithTag("player")); 
				Destroy(GameObject.FindWithTag("player1"));  
				Destroy(GameObject.FindWithTag("player2"));  
				Destroy(GameObject.FindWithTag("player3"));  
				Destroy(GameObject.FindWithTag("player4"));  
				Destroy(GameObject.FindWithTag("player5"));  
				Destroy(GameObject.FindWithTag("player6"));  
				Destroy(GameObject.FindWithTag("player7"));  
				Destroy(GameObject.FindWithTag("player8"));  
				Destroy(GameObject.FindWithTag("player9"));  
				Destroy(GameObject.FindWithTag("player10"));  
				Instantiate(CAR2,new Vector3(1418.556f,360.4108f,1478.139f),Quaternion.identity);		
				theBrain.selectedPlayerCar = 2;
			}		
				
		
		
		// Must pair with BeginScrollView; controls after it are drawn outside the scrolled area.
		GUI.EndScrollView();

      
        if(window == 4){
		   // Drawn after all other controls, so the loading box covers them while scene 4 loads.
		   GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "",sloadscr);	
        	Application.LoadLevel(4);
		}
		
		
	}
	
	/// <summary>
	/// Same 480x320 scaling as the car shop's AutoResize; a 1280x720 screen gives ratios of about
	/// (2.667, 2.25).
	/// </summary>
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	} 
	
}

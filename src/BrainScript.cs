/*
 * Mirrors saved progress every frame: Update reloads the money total and ten star values from
 * PlayerPrefs. The selection screens find this component with FindObjectOfType to read MoneyCount
 * and to set selectedPlayerCar and token.
 */
using UnityEngine;

[System.Serializable]
public class BrainScript : MonoBehaviour {
	
	//script in Scene
	public int selectedPlayerCar = 0;
	public int MoneyCount;
	public int MoneyCount2;
	public int selectedrace;
	
	public int type;
	public int token;
	
	public int starr1;
	public int starr2;
	public int starr3;
	public int starr4;
	public int starr5;
	public int starr6;
	public int starr7;
	public int starr8;
	public int starr9;
	public int starr10;
	
				
	void Awake(){
	}
	void Update(){
		
		MoneyCount = PlayerPrefs.GetInt("money");
		
		// Keeps this object alive across Application.LoadLevel, so a selectedPlayerCar set before
		// a scene load can still be read after it.
		DontDestroyOnLoad(transform.gameObject);
		
		starr1 = PlayerPrefs.GetInt ("star1");
		starr2 = PlayerPrefs.GetInt ("star2");
		starr3 = PlayerPrefs.GetInt ("star3");
		starr4 = PlayerPrefs.GetInt ("star4");
		starr5 = PlayerPrefs.GetInt ("star5");
		starr6 = PlayerPrefs.GetInt ("star6");
		starr7 = PlayerPrefs.GetInt ("star7");
		starr8 = PlayerPrefs.GetInt ("star8");
		starr9 = PlayerPrefs.GetInt ("star9");
		starr10 = PlayerPrefs.GetInt ("star10");
		
	}
}

/*
 * Draws a ten-button level-select grid with immediate-mode GUI and loads a level scene only when
 * the saved unlock count allows it. Level 1 always loads, and every other button does nothing when
 * clicked until its level is unlocked.
 */
using UnityEngine;
	
public class levels : MonoBehaviour {
	/// <summary>
	/// Highest level reached, from the saved unlock count.
	/// </summary>
	private int levelcompletecheck1;
	// Use this for initialization
	void  Start (){
		// PlayerPrefs.GetInt returns 0 when the key is absent, so on a fresh install only level 1
		// is reachable. The value is read once, so a count saved later while this scene runs is
		// not seen.
		levelcompletecheck1 = PlayerPrefs.GetInt("mc_unlocks");
	}

	// Update is called once per frame
	void  Update (){
		
	}

	void  OnGUI (){
		// Each button is width/8 by height/8, in three columns at width/6, /3 and /2 and in rows
		// at height/8, /3.5, /2.25 and /1.6. On a 1280x720 screen the first row sits at y 90 and
		// the second near y 206.
		Rect levelOneButton=new Rect(Screen.width/6,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect levelTwoButton=new Rect(Screen.width/3,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect levelThreeButton=new Rect(Screen.width/2,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect levelFourButton=new Rect(Screen.width/6,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect levelFiveButton=new Rect(Screen.width/3,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect levelSixButton=new Rect(Screen.width/2,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect levelSevenButton=new Rect(Screen.width/6,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect levelEightButton=new Rect(Screen.width/3,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect levelNineButton=new Rect(Screen.width/2,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect levelTenButton=new Rect(Screen.width/3,Screen.height/1.6f,Screen.width/8,Screen.height/8);

		if(GUI.Button(levelOneButton,"LEVEL 1")){
				Application.LoadLevel("LEVEL1");
		}
		
		if(GUI.Button(levelTwoButton,"LEVEL 2")){	
					// Level N needs a stored count of at least N, so a count of 2 opens levels 1
					// and 2 and leaves level 3 closed.
					if( levelcompletecheck1 > 1 || levelcompletecheck1 == 2){
						Application.LoadLevel("LEVEL2");
					}
		}
		
		
		if(GUI.Button(levelThreeButton,"LEVEL 3")){
					if(levelcompletecheck1 > 2 || levelcompletecheck1 == 3){
						Application.LoadLevel("LEVEL3");
					}
		}
		
		
		if(GUI.Button(levelFourButton,"LEVEL 4")){
					if( levelcompletecheck1 > 3 || levelcompletecheck1 == 4){
						Application.LoadLevel("LEVEL4");
					}
		}
		
		if(GUI.Button(levelFiveButton,"LEVEL 5")){
				if( levelcompletecheck1 > 4 || levelcompletecheck1 == 5){
						Application.LoadLevel("LEVEL5");
					}
		}
		
		if(GUI.Button(levelSixButton,"LEVEL 6")){

				if( levelcompletecheck1 > 5 || levelcompletecheck1 == 6){
						Application.LoadLevel("LEVEL6");
					}
		}
		
		if(GUI.Button(levelSevenButton,"LEVEL 7")){

				if( levelcompletecheck1 > 6 || levelcompletecheck1 == 7){
						Application.LoadLevel("LEVEL7");
					}

		}
		
		if(GUI.Button(levelEightButton,"LEVEL 8")){

				if( levelcompletecheck1 > 7 || levelcompletecheck1 == 8){
						Application.LoadLevel("LEVEL8");
					}
		}
		
		if(GUI.Button(levelNineButton,"LEVEL 9")){
			
				if( levelcompletecheck1 > 8 || levelcompletecheck1 == 9){
						Application.LoadLevel("LEVEL9");
					}
	
		}
		
		
		if(GUI.Button(levelTenButton,"LEVEL 10")){
				if( levelcompletecheck1 > 9 || levelcompletecheck1 == 10){
						Application.LoadLevel("LEVEL10");
					}
	
		}}
}

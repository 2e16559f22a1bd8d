/*
 * Drives the main menu: it calls load_game on start, routes clicks found by raycasting from the UI
 * camera to Save_score actions or the level selection scene, and redraws the two mode buttons each
 * frame from game_mode.
 */
using UnityEngine;

public class menu_script : MonoBehaviour {

public Save_score saves;
private GameObject UI_target;
	public UISprite yourSprite;

	void Start () {
	
	saves.load_game();
	
			// GetInt returns 0 when the key is missing, so a first run starts with level 1.
			if (PlayerPrefs.GetInt("lvl_num") == 0)
			{
				saves.lvl_num = 1;
			}
	
	}
	
	void Update () {
	
	//faster ui detection
	
	Camera clickCam = GameObject.Find("UICamera").camera; 

RaycastHit click_hit; 
Ray clickRay = clickCam.ScreenPointToRay(Input.mousePosition); 

if (Input.GetMouseButtonDown (0)) { 
if (Physics.Raycast(clickRay, out click_hit)) { 
 // code here for what to do if hit 
	if (click_hit.transform.name == "sound_btn"){
		saves.sound_fun();
	}
	
	if (click_hit.transform.name == "play_btn"){
		Application.LoadLevel ("level_selection");
	}
	
	if (click_hit.transform.name == "more_btn"){
		saves.more_games_fun();
	}
	
    // The high and relax buttons both call the same mode_switch.
    if (click_hit.transform.name == "high_btn"){
        saves.mode_switch();
	}
	
	if (click_hit.transform.name == "relax_btn"){
        saves.mode_switch();
	}

} 

} 
// Whichever mode is active gets the sprite variant ending in 2.
if (saves.game_mode == "high"){
          
            //sets the buttons gfx
			UI_target = GameObject.Find("high_s");
			yourSprite = UI_target.GetComponent<UISprite>();					
			yourSprite.spriteName = "higscore_btn2";
			
			UI_target = GameObject.Find("relax_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			
			yourSprite.spriteName = "relaxed_btn";
			
        }
        else {
            
			
			//sets the buttons gfx
			UI_target = GameObject.Find("high_s");
			yourSprite = UI_target.GetComponent<UISprite>();					
			yourSprite.spriteName = "higscore_btn";
			
			UI_target = GameObject.Find("relax_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			
			yourSprite.spriteName = "relaxed_btn2";
			
		
        }
	}
}

/*
 * Runs the end-of-level screen from the level_comp and level_failed flags on the shared
 * Save_score, which Planeplayer sets when the plane passes its last waypoint or passes one while
 * hit_now is set. On completion it triggers a one-off ad and save. Every frame it handles button
 * clicks by raycasting from the UI camera, then re-skins the end-screen sprites to match the
 * current flags.
 */
using UnityEngine;

public class level_complete : MonoBehaviour {

	public Save_score saves;
	private GameObject UI_target;
	public UISprite yourSprite;
	public GameObject flight_ui;
	public GameObject tut;
	
	public bool ads;

	/// <summary>
	/// Both flags are cleared on load so a result left over from the previous level does not show
	/// the end screen at once.
	/// </summary>
	void Start () {
	
		saves.level_comp = false;
		saves.level_failed = false;	
	
	}
	
	void Update () {
		
		// The ads flag makes this block run only once per scene load, even though level_comp stays
		// true over many frames.
		if (saves.level_comp && !ads)
		{
			ads = true;
			
			
		AdmobAd.Instance().Init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		
        AdmobAd.Instance().LoadInterstitialAd();
		
		Instantiate(Resources.Load("housead"));
			
			saves.save_progress();
		}
		
		
		// The camera is looked up by name every frame, and clicks are matched by the name of the
		// collider the ray hits.
		Camera clickCam = GameObject.Find("UICamera").camera; 

RaycastHit click_hit; 
Ray clickRay = clickCam.ScreenPointToRay(Input.mousePosition); 

if (Input.GetMouseButtonDown (0)) { 
if (Physics.Raycast(clickRay, out click_hit)) { 
 // code here for what to do if hit 
	if (click_hit.transform.name == "quit_btn"){
		// Quitting to scene index 0 works in every state, before the state-specific buttons are
		// checked.
		Application.LoadLevel (0);
	}
	
	
	if (saves.level_comp){
		if (click_hit.transform.name == "more_btn"){			
				saves.more_games_fun();			
		}
		
		if (click_hit.transform.name == "select_btn"){
			// timeScale is global and survives scene loads, so it is set back to 1 before leaving.
			Time.timeScale = 1;
			saves.level_comp = false;
			Application.LoadLevel ("level_selection");				
		}		
		
		if (click_hit.transform.name == "next_btn"){
		// Level 15 is the last: from level 14 next loads level 15, while at 15 the click does
		// nothing and the next sprite is hidden below.
		if (saves.current_lvl < 15)
		{			
			Time.timeScale = 1;
			saves.level_comp = false;
			saves.current_lvl++;
			Application.LoadLevel ("levels");	
		}
		}
		
	}
	else if (saves.level_failed){
		if (click_hit.transform.name == "more_btn"){			
				saves.more_games_fun();			
		}
		
		if (click_hit.transform.name == "select_btn"){
			Time.timeScale = 1;
			saves.level_comp = false;
			Application.LoadLevel ("level_selection");				
		}
	}
	
	else {
	
	if (click_hit.transform.name == "reset_btn"){
		
		// While the level is still running, reset reloads the current scene by name
		// asynchronously.
		Application.LoadLevelAsync(Application.loadedLevelName);
	}
		
	}
	
	

} 

} 
		
		// Sprites are reassigned every frame from the flags, so the screen follows any change
		// without extra calls, and setting a sprite to NONE is how a button is hidden.
		if (saves.level_comp){
				flight_ui.SetActive(false);
				tut.SetActive(false);
				
				// On the final level the next button is blanked and the title uses game_complete
				// instead of level_complete.
				if (saves.current_lvl == 15)
				{
					UI_target = GameObject.Find("more_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "more_btn";
					
					UI_target = GameObject.Find("next_s");
					yourSprite = UI_target.GetComponent<UISprite>();
					
					yourSprite.spriteName = "NONE";
					
					UI_target = GameObject.Find("select_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "select_level_btn";
					
					UI_target = GameObject.Find("level_comp");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "game_complete";
					
					UI_target = GameObject.Find("back_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "back";	
					
				}
				else{
					UI_target = GameObject.Find("more_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "more_btn";
					
					UI_target = GameObject.Find("next_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "next_btn";
					
					UI_target = GameObject.Find("select_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "select_level_btn";
					
					UI_target = GameObject.Find("level_comp");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "level_complete";
					
					UI_target = GameObject.Find("back_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "back";	
				}
		}
		else if (saves.level_failed){
		flight_ui.SetActive(false);
		
					UI_target = GameObject.Find("more_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "more_btn";
					
					UI_target = GameObject.Find("next_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "NONE";
					
					UI_target = GameObject.Find("select_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "select_level_btn";
					
					UI_target = GameObject.Find("level_comp");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "failed";
					
					UI_target = GameObject.Find("back_s");
					yourSprite = UI_target.GetComponent<UISprite>();					
					yourSprite.spriteName = "back";	
		
		}
		else {
		
			//hide the end screen buttons
		
			UI_target = GameObject.Find("more_s");
			yourSprite = UI_target.GetComponent<UISprite>();					
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("next_s");
			yourSprite = UI_target.GetComponent<UISprite>();					
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
			yourSprite = UI_target.GetComponent<UISprite>();					
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("level_comp");
			yourSprite = UI_target.GetComponent<UISprite>();					
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("back_s");
			yourSprite = UI_target.GetComponent<UISprite>();					
			yourSprite.spriteName = "NONE";
			
		
		}
	}
}

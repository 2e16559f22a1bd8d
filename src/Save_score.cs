using UnityEngine;

public class Save_score : MonoBehaviour {

	// the state of the level in play, read and set by the scripts of each scene
	public bool people_on;
	public bool level_comp;
	public bool level_failed;
	public bool hit_now;
	public bool explode;
	public bool jump_next;
	public int Letter;
	public int current_letter;
	
	public int lvl_num = 1; // the highest level unlocked
	public int current_lvl = 1; // the level in play
	public string game_mode = "relaxed"; // "high", or the relaxed mode
	public string more_games_url; // set on the object
	
	// Completing current_lvl unlocks the level after it; lvl_num never goes down.
	public void save_progress () {
	
		if (current_lvl + 1 > lvl_num)
		{
			lvl_num = current_lvl + 1;
			PlayerPrefs.SetInt("lvl_num", lvl_num);
		}
	}
	
	public void load_game () {
		lvl_num = PlayerPrefs.GetInt("lvl_num");
	}
	
	public void mode_switch () {
		game_mode = game_mode == "high" ? "relaxed" : "high";
	}
	
	public void sound_fun () {
		AudioListener.volume = AudioListener.volume > 0 ? 0 : 1;
	}
	
	public void more_games_fun () {
		Application.OpenURL(more_games_url);
	}
}

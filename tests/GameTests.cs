/*
 * Drives the game's scripts through Scene and checks, with xUnit, what they leave in Save_score,
 * PlayerPrefs, Application, Time and the sprites. The constructor resets the engine's static state
 * and the ad counter before each test and builds a fresh Save_score. Most tests then build a scene
 * through started, which sends Start and one Update, so the scripts have seen their first frame
 * before the test acts. The scene is then driven with click, touch and frames, and its results are
 * read back.
 */
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state: one test at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	Save_score saves;

	public GameTests () {
		Engine.Reset();
		// Engine.Reset leaves AdmobAd's static instance alone, so its counter is zeroed here for
		// the ad counts asserted below.
		AdmobAd.Instance().interstitials = 0;
		saves = new GameObject("saves", typeof(Save_score)).GetComponent<Save_score>();
		saves.more_games_url = "https://example.com/more_games";
	}

	/// <summary>
	/// Start and then one Update, so each test begins after the scripts' first frame.
	/// </summary>
	Scene started (Scene s) {
		s.start();
		s.frames(1);
		return s;
	}

	[Fact]
	public void menu_starts_at_level_1_and_answers_its_buttons () {
		Scene menu = started(Scene.menu(saves));
		Assert.Equal(1, saves.lvl_num);
		Assert.Equal("higscore_btn relaxed_btn2", menu.sprites("high_s", "relax_s"));
		menu.click("relax_btn");
		Assert.Equal("higscore_btn2 relaxed_btn", menu.sprites("high_s", "relax_s"));
		menu.click("high_btn");
		Assert.Equal("relaxed", saves.game_mode);
		menu.click("sound_btn");
		// Engine.Reset set the volume to 1, so one click toggles it to 0.
		Assert.Equal(0, AudioListener.volume);
		menu.click("more_btn");
		Assert.Equal(saves.more_games_url, Application.urlOpened);
		menu.click("play_btn");
		Assert.Equal("level_selection", Application.levelAsked);
	}

	[Fact]
	public void menu_after_a_saved_level_keeps_it () {
		PlayerPrefs.SetInt("lvl_num", 5);
		started(Scene.menu(saves));
		Assert.Equal(5, saves.lvl_num);
	}

	[Fact]
	public void car_at_rest_in_second_completes_the_level () {
		Scene car = started(Scene.car_level(saves));
		Assert.Equal("NONE", car.sprites("counter"));
		car.touch("car", "second");
		car.frames(2);
		Assert.False(car["parking_spot2"].activeSelf || car["Wheely"].activeSelf);
		Assert.NotNull(GameObject.Find("housead(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("lvl_num"));
		Assert.Equal("more_btn next_btn select_level_btn level_complete back", car.end_screen_sprites());
		Assert.Equal(2, AdmobAd.Instance().interstitials); // the car's and the end screen's, each once
		car.click("next_btn");
		Assert.Equal(2, saves.current_lvl);
		Assert.Equal("levels", Application.levelAsked);
	}

	[Fact]
	public void car_still_moving_or_gone_from_second_does_not_park () {
		Scene car = started(Scene.car_level(saves));
		// A speed of 1 keeps the car from parking; OnTriggerExit then takes it out of second, so
		// coming to rest afterwards must not park it either.
		car["car"].rigidbody.velocity = new Vector3(0, 0, 1);
		car.touch("car", "second");
		car.frames(1);
		Assert.False(saves.level_comp);
		car["car"].SendMessage("OnTriggerExit", car["second"].GetComponent<Collider>());
		car["car"].rigidbody.velocity = new Vector3();
		car.frames(1);
		Assert.False(saves.level_comp);
	}

	[Fact]
	public void car_fails_once_on_anything_but_water () {
		Scene car = started(Scene.car_level(saves));
		// A Water-tagged collider must not fail the level; the two touches after it check that
		// failing happens once, with one interstitial.
		car["rock"].tag = "Water";
		car.touch("car", "rock");
		Assert.False(saves.level_failed);
		car["rock"].tag = "Untagged";
		car.touch("car", "rock");
		car.touch("car", "rock");
		car.frames(1);
		Assert.True(saves.level_failed);
		Assert.Equal(1, AdmobAd.Instance().interstitials);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("more_btn NONE select_level_btn failed back", car.end_screen_sprites());
	}

	[Fact]
	public void choose_car_hides_the_flight_ui () {
		Scene car = started(Scene.car_level(saves));
		Assert.False(car["UI flight"].activeSelf);
	}

	[Fact]
	public void plane_flies_through_every_point_to_the_end () {
		saves.Letter = 3;
		saves.hit_now = true;
		Scene flight = started(Scene.flight(saves));
		Planeplayer plane = flight["Car1Prefab"].GetComponent<Planeplayer>();
		// Scene.flight parents w1, w2 and w3 under waypoints, so the plane counts three children.
		Assert.Equal(3, plane.num_child);
		Assert.False(flight["Wheely"].activeSelf || flight["controls"].activeSelf);
		for (int frame = 0; frame < 3000 && plane.current_point < 3; frame++) flight.frames(1);
		Assert.Equal("w3", plane.target.name);
		Assert.False(saves.level_failed); // w1 and w2 are passed before the letter is drawn
		for (int frame = 0; frame < 3000 && !plane.flight_comp; frame++) flight.frames(1);
		Assert.True(saves.level_comp);
		Assert.True(saves.level_failed); // w3 is passed with its letter drawn, hit_now set
	}

	[Fact]
	public void jump_next_skips_to_the_next_point () {
		Scene flight = started(Scene.flight(saves));
		saves.jump_next = true;
		flight.frames(1);
		Assert.False(saves.jump_next);
		Assert.Equal("w2", flight["Car1Prefab"].GetComponent<Planeplayer>().target.name);
	}

	[Fact]
	public void letter_is_drawn_once_near_the_plane_and_explode_destroys_the_previous_word () {
		Scene flight = started(Scene.flight(saves));
		Assert.Equal(0, saves.Letter);
		// Integer division i / 3 puts w1 and w2 at x 0 and w3 at (1, 0, 100), so this spot is 10
		// from w3 and about 30 from w2.
		flight["Car1Prefab"].transform.position = new Vector3(1, 0, 90);
		flight.frames(1);
		Assert.InRange(saves.Letter, 1, 4);
		Assert.True(saves.hit_now);
		// Letter 1 to 4 picks A to D: Letter 3 gives Substring(2, 1), which is C.
		Assert.Equal("ABCD".Substring(saves.Letter - 1, 1), flight["w3"].GetComponent<SpriteRenderer>().sprite.name);
		saves.hit_now = false;
		flight.frames(1);
		Assert.False(saves.hit_now);
		saves.current_letter = 3;
		saves.explode = true;
		flight.frames(1);
		Assert.False(saves.explode);
		// GameObject.Find skips destroyed objects through activeInHierarchy, so null here means w2
		// was destroyed.
		Assert.Null(GameObject.Find("w2"));
	}

	[Fact]
	public void end_screen_while_playing_offers_only_reset_and_quit () {
		saves.level_comp = saves.level_failed = true;
		// Engine.NewScene keeps loadedLevelName, so the value set here, before the scene is built,
		// is the one its scripts see.
		Application.loadedLevelName = "levels";
		Scene end = started(Scene.car_level(saves));
		Assert.Equal("NONE NONE NONE NONE NONE", end.end_screen_sprites());
		end.click("next_btn");
		Assert.Null(Application.levelAsked);
		end.click("reset_btn");
		Assert.Equal("levels", Application.levelAsked);
		end.click("quit_btn");
		// levelAsked holds an object, and the quit button asks for level index 0, not a name.
		Assert.Equal(0, Application.levelAsked);
	}

	[Fact]
	public void end_screen_of_level_15_has_no_next_and_no_reset () {
		Scene end = started(Scene.car_level(saves));
		// Set after started, so the change is only seen in the Update at 715.
		saves.current_lvl = 15;
		saves.level_comp = true;
		end.frames(1);
		Assert.Equal("more_btn NONE select_level_btn game_complete back", end.end_screen_sprites());
		end.click("next_btn");
		end.click("reset_btn");
		Assert.Equal(15, saves.current_lvl);
		Assert.Null(Application.levelAsked);
		end.click("select_btn");
		Assert.Equal("level_selection", Application.levelAsked);
	}

	[Fact]
	public void failed_level_offers_select_but_not_next () {
		Scene end = started(Scene.car_level(saves));
		saves.level_failed = true;
		end.click("next_btn");
		Assert.Null(Application.levelAsked);
		// Paused first, so that 734 can show select_btn sets the time scale back to 1.
		Time.timeScale = 0;
		end.click("select_btn");
		Assert.Equal("level_selection", Application.levelAsked);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void refresh_leaves_wp_active () {
		Scene flight = started(Scene.flight(saves));
		// activeInHierarchy also fails for a destroyed object, so this checks more than
		// activeSelf.
		Assert.True(flight["waypoints"].activeInHierarchy);
	}

	[Fact]
	public void save_progress_unlocks_the_next_level_once () {
		saves.current_lvl = 3;
		saves.lvl_num = 3;
		// With current 3 and lvl_num 3, the first call saves 4; the second finds 4 > 4 false and
		// changes nothing, and so does current 1, where 2 > 4 fails.
		saves.save_progress();
		saves.save_progress();
		Assert.Equal(4, PlayerPrefs.GetInt("lvl_num"));
		saves.current_lvl = 1;
		saves.save_progress();
		saves.load_game();
		Assert.Equal(4, saves.lvl_num);
		// Two toggles take the volume from 1 to 0 and back to 1.
		saves.sound_fun();
		saves.sound_fun();
		Assert.Equal(1, AudioListener.volume);
	}
}

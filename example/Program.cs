// The start: plays each job of the game through its scripts and prints what they did.
using System;
using UnityEngine;

static class Program {
	static void Main () {
		// Made before any Scene, so each scene's Engine.NewScene drops its object from the scene
		// list, while the component itself, with lvl_num, current_lvl, game_mode and the level
		// flags, is handed on to every scene built below.
		Save_score saves = new GameObject("saves", typeof(Save_score)).GetComponent<Save_score>();
		saves.more_games_url = "https://example.com/more_games";

		Console.WriteLine("== main menu");
		Scene menu = Scene.menu(saves);
		menu.start();
		Console.WriteLine("first start: level " + saves.lvl_num + " unlocked");
		foreach (string button in new[] { "relax_btn", "high_btn" }) {
			// Each click puts the mouse on that button for exactly one Update of every script,
			// then lifts it.
			menu.click(button);
			Console.WriteLine(button + ": mode " + saves.game_mode + ", sprites " + menu.sprites("high_s", "relax_s"));
		}
		menu.click("sound_btn");
		Console.WriteLine("sound_btn: volume " + AudioListener.volume);
		menu.click("more_btn");
		Console.WriteLine("more_btn: opens " + Application.urlOpened);
		menu.click("play_btn");
		Console.WriteLine("play_btn: loads " + Application.levelAsked);

		Console.WriteLine("== car level " + saves.current_lvl);
		Scene car = Scene.car_level(saves);
		car.start();
		Console.WriteLine("choose_car: UI flight active " + car["UI flight"].activeSelf);
		// A speed of 3, the length of (0, 0, 3), so the car is still moving when it first touches
		// second.
		car["car"].rigidbody.velocity = new Vector3(0, 0, 3);
		// OnTriggerStay is sent only here; the frames at rest below get no new trigger call.
		car.touch("car", "second");
		car.frames(1);
		Console.WriteLine("inside second at speed 3: parked " + car["car"].GetComponent<ParkingSpot>().car_parked);
		car["car"].rigidbody.velocity = new Vector3();
		car.frames(2);
		Console.WriteLine("at rest: parked " + car["car"].GetComponent<ParkingSpot>().car_parked + ", time scale " + Time.timeScale
			+ ", interstitials " + AdmobAd.Instance().interstitials + ", house ad shown " + (GameObject.Find("housead(Clone)") != null)
			+ ", saved lvl_num " + PlayerPrefs.GetInt("lvl_num"));
		Console.WriteLine("end screen: " + car.end_screen_sprites());
		car.click("next_btn");
		Console.WriteLine("next_btn: current_lvl " + saves.current_lvl + ", loads " + Application.levelAsked);

		Console.WriteLine("== car level " + saves.current_lvl + ", crashing");
		// Engine.NewScene clears levelAsked, so the load printed at 53 can only come from this
		// scene's clicks, and null is printed as nothing.
		Scene crash = Scene.car_level(saves);
		crash.start();
		crash.touch("car", "rock");
		crash.touch("car", "rock");
		crash.frames(1);
		// AdmobAd's counter is never reset here, so interstitials includes those of the first car
		// level.
		Console.WriteLine("touching rock twice: level_failed " + saves.level_failed + ", time scale " + Time.timeScale
			+ ", interstitials " + AdmobAd.Instance().interstitials);
		Console.WriteLine("end screen: " + crash.end_screen_sprites());
		crash.click("next_btn");
		Console.WriteLine("next_btn: loads " + (Application.levelAsked ?? "nothing"));
		crash.click("select_btn");
		Console.WriteLine("select_btn: loads " + Application.levelAsked);

		Console.WriteLine("== flight level " + saves.current_lvl);
		Scene flight = Scene.flight(saves);
		flight.start();
		Console.WriteLine("Refresh_this: waypoints active " + flight["waypoints"].activeSelf);
		Planeplayer plane = flight["Car1Prefab"].GetComponent<Planeplayer>();
		// Capped at 3000 frames, 50 seconds at the fixed 1/60 deltaTime, in case the plane never
		// completes the flight.
		for (int frame = 1; frame < 3000 && !plane.flight_comp; frame++) {
			// Snapshots taken before the frame, so only changes of letter or waypoint are printed.
			int point = plane.current_point, letter = saves.Letter;
			flight.frames(1);
			if (saves.Letter != letter)
				Console.WriteLine("frame " + frame + ": letter " + saves.Letter + " drawn at w3, sprite "
					+ flight["w3"].GetComponent<SpriteRenderer>().sprite.name + ", hit_now " + saves.hit_now);
			if (plane.current_point != point)
				Console.WriteLine("frame " + frame + ": through w" + point + " at " + plane.transform.position + ", level_failed " + saves.level_failed);
		}
		// Objects get Update in the order they were added, and end is added before Car1Prefab, so
		// in the frame that sets flight_comp the end screen has already run; this extra frame
		// gives it an Update that follows.
		flight.frames(1);
		Console.WriteLine("flight over: level_comp " + saves.level_comp + ", level_failed " + saves.level_failed);
		Console.WriteLine("end screen: " + flight.end_screen_sprites());
	}
}

// The engine's part of a scene: builds in code the objects that the scripts look up, hands every
// script the shared Save_score as the inspector would, calls Start, then Update frame by frame,
// and feeds clicks and triggers.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Scene {
	public Save_score saves;
	Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	List<GameObject> scripted = new List<GameObject>();

	public Scene (Save_score saves) {
		Engine.NewScene();
		this.saves = saves;
		add("UICamera", typeof(Camera)).transform.position = new Vector3();
	}

	public GameObject this[string name] { get { return named[name]; } }

	// Each object stands at its own place in a row, so that a click on one button hits no other.
	public GameObject add (string name, params Type[] components) {
		GameObject g = new GameObject(name, components);
		g.transform.position = new Vector3(2 * named.Count, 0, 10);
		named[name] = g;
		foreach (Type t in components) {
			System.Reflection.FieldInfo field = t.GetField("saves");
			if (field != null) field.SetValue(g.GetComponent(t), saves);
			if (t.IsSubclassOf(typeof(MonoBehaviour)) && !scripted.Contains(g)) scripted.Add(g);
		}
		return g;
	}

	void each (Type component, params string[] names) {
		foreach (string name in names) add(name, component);
	}

	public void start () {
		foreach (GameObject g in scripted) g.SendMessage("Start");
	}

	public void frames (int count) {
		for (int i = 0; i < count; i++)
			foreach (GameObject g in scripted) g.SendMessage("Update");
	}

	public void click (string button) {
		Input.mousePosition = this[button].transform.position;
		Input.mouseButtonsDown[0] = true;
		frames(1);
		Input.mouseButtonsDown[0] = false;
	}

	// The physics step: the object's trigger touches the other's collider.
	public void touch (string name, string other) {
		this[name].SendMessage("OnTriggerStay", this[other].GetComponent<Collider>());
	}

	public string sprites (params string[] names) {
		return string.Join(" ", Array.ConvertAll(names, n => this[n].GetComponent<UISprite>().spriteName));
	}

	public string end_screen_sprites () {
		return sprites("more_s", "next_s", "select_s", "level_comp", "back_s");
	}

	public static Scene menu (Save_score saves) {
		Scene s = new Scene(saves);
		s.each(typeof(Collider), "sound_btn", "play_btn", "more_btn", "high_btn", "relax_btn");
		s.each(typeof(UISprite), "high_s", "relax_s");
		s.add("menu", typeof(menu_script));
		return s;
	}

	// The end screen that car and flight levels share.
	Scene with_end_screen () {
		each(typeof(Collider), "quit_btn", "more_btn", "select_btn", "next_btn", "reset_btn");
		each(typeof(UISprite), "more_s", "next_s", "select_s", "level_comp", "back_s");
		level_complete end = add("end", typeof(level_complete)).GetComponent<level_complete>();
		end.flight_ui = add("UI flight");
		end.tut = add("tut");
		add("Wheely");
		return this;
	}

	// The car, at rest, with the parking trigger "second" and a rock to crash into.
	public static Scene car_level (Save_score saves) {
		Scene s = new Scene(saves).with_end_screen();
		s.add("counter", typeof(UISprite));
		s.add("parking_spot2");
		s.each(typeof(Collider), "second", "rock");
		s.add("car", typeof(Rigidbody), typeof(Collider), typeof(ParkingSpot));
		s.add("set_up", typeof(choose_car));
		return s;
	}

	// The plane at the origin, heading for waypoints w1, w2, w3 ahead; w3 carries the letter point.
	public static Scene flight (Save_score saves) {
		Scene s = new Scene(saves).with_end_screen();
		s.add("controls");
		GameObject waypoints = s.add("waypoints");
		float[] z = { 20, 60, 100 };
		for (int i = 1; i <= 3; i++) {
			GameObject w = i < 3 ? s.add("w" + i) : s.add("w3", typeof(SpriteRenderer), typeof(point_script));
			w.transform.parent = waypoints.transform;
			w.transform.position = new Vector3(i / 3, 0, z[i - 1]);
		}
		point_script point = s["w3"].GetComponent<point_script>();
		point.A = new Sprite { name = "A" };
		point.B = new Sprite { name = "B" };
		point.C = new Sprite { name = "C" };
		point.D = new Sprite { name = "D" };
		GameObject plane = s.add("Car1Prefab", typeof(Planeplayer));
		plane.transform.position = new Vector3();
		plane.GetComponent<Planeplayer>().waypoints = waypoints;
		s.add("refresh", typeof(Refresh_this)).GetComponent<Refresh_this>().wp = waypoints;
		return s;
	}
}

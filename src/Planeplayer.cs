using UnityEngine;

public class Planeplayer : MonoBehaviour {
	
	public GameObject waypoints;
	public int current_point = 1; //the desired point at any given time - always starts at 1
	public int num_child; // the childs in waypoint list available
	public GameObject target; // a waypoint aquired in find_target()
	public bool flight_comp = false;
	public float Speed = 5.0f; // speed of plane
	
	public bool passed;
	
	public Save_score saves;
	
	
	/// <summary>
	/// reset_this and find_points must run first, because find_target reads current_point and
	/// num_child.
	/// </summary>
	void Start () {
		
		reset_this ();
		find_points();
		find_target();
		override_ui();
		
	}
	
	void find_points ()
	{
	
		num_child = waypoints.transform.childCount; // how many points are there in the level
		
	}
	
	//find next target
	void find_target () {
	
		// Waypoints are found by name "w1".."wN". One past the last ends the flight, and with no
		// children it ends at once.
		if (current_point == num_child + 1) {
			flight_comp = true;
			saves.level_comp = true;
		}
		
		else {
	
			target = GameObject.Find("w" + current_point); 
		}
		
	}
	
	//progress to next point
	void next_point () {
	
		// resetting the planeplayer jump 1-2-3 to 2-3-4
		current_point = saves.current_letter + 1;
		// The point comes from current_letter, not current_point, and is stored back;
		// current_letter 3 gives point 4.
		saves.current_letter = current_point;
		find_target();
		
	}
	
	
	void override_ui()
	{
		GameObject wheel = GameObject.Find("Wheely"); 
		GameObject controls = GameObject.Find("controls"); 
		wheel.SetActive(false);
		controls.SetActive(false);
	}
	
	void Update (){
		
		if (!saves.jump_next) {
		
		//if this isnt the last point
		if (!flight_comp) {
		
			
		
			//obtain direciton to next point
			Vector3 dir_vec = target.transform.position - transform.position; 
		
			Quaternion newRotation = Quaternion.LookRotation(dir_vec);
			
			// With Speed 5 at 60 fps, each frame turns about 0.008 of the remaining angle.
			transform.rotation = Quaternion.Lerp(transform.rotation, newRotation,Time.deltaTime *Speed/10 );
			
			transform.position += transform.forward * Speed * Time.deltaTime;
			
			
			float dist = Vector3.Distance(transform.position,target.transform.position);
			// The plane moves on only after coming within 0.5 and then leaving beyond 1, so it
			// flies through each point.
			if (dist < .5 && !passed) {
				passed = true;
			}
			
			if (dist > 1 && passed) {
				passed = false; //reset
				if (saves.hit_now)
				{
					saves.level_failed = true;
				}
				next_point();				
			}
		
		}
		}
		
		else {
			//skip to the next point
			saves.jump_next = false;
			next_point();
		}
		
		
	}
	
	void reset_this () {
	
	saves.hit_now = false;
		saves.explode = false;
		saves.Letter = 0;
		current_point = 1;
		flight_comp = false;
		passed = false;
		saves.current_letter = 1;
		saves.jump_next = false;		
		
	}
	
}

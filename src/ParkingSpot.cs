/*
 * Detects when the object named "second" rests inside this trigger and this body has slowed below
 * 1 unit per second, then hides the spot and wheel, spawns the "housead" prefab, freezes time and
 * saves completion. Any other collider with a different tag fails the level with the same
 * teardown.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour 
{
	public bool first_parked;
	public bool second_parked;
	public float targetTime = 3.0f;
	
	public Save_score saves;
	public bool car_parked;
	public GameObject wheel_obj;
	public GameObject people;
	
	public GameObject tut;
	GameObject UI_target;
	GameObject ps1;
	GameObject ps2;
	public UISprite yourSprite;
	public string collide_with="Water";
	
	void Start () {
		
		// Update's completion check needs people_on true.
		saves.people_on=true;
		UI_target=GameObject.Find("counter");
		yourSprite = UI_target.GetComponent<UISprite> ();
		yourSprite.spriteName="NONE";
	}
	
	void  Update ()
	{
		
		if (second_parked==true&&car_parked==false && saves.people_on==true)
		{
			
			// Checks this object's own rigidbody speed, so completion waits until it nearly stops.
			if(this.gameObject.rigidbody.velocity.magnitude<1)
			{
  				AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
				AdmobAd.Instance().LoadInterstitialAd ();
				ps2 = GameObject.Find("parking_spot2");
				ps2.SetActive(false);
				wheel_obj = GameObject.Find("Wheely");
				wheel_obj.SetActive(false);
			  	Instantiate(Resources.Load("housead"));
				
				Time.timeScale = 0;
				// car_parked keeps this block from running again.
				car_parked=true;
				saves.level_comp=true;
				saves.save_progress();
			}
		}		
	}
	
	void  OnTriggerStay (Collider other)
	{	
		
		// The name is checked first, so "second" never fails the level whatever its tag.
		if(other.name=="second"){
			second_parked=true;
		}
		
		
		else if(other.tag!=collide_with && saves.level_failed==false)
		{		
			saves.level_failed=true;
			AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
			AdmobAd.Instance().LoadInterstitialAd ();
 			ps2 = GameObject.Find("parking_spot2");
			ps2.SetActive(false);
			wheel_obj = GameObject.Find("Wheely");
			wheel_obj.SetActive(false);
			
			Instantiate(Resources.Load("housead"));
			
 
			Time.timeScale = 0;
					
		}
		
	}
	
	void  OnTriggerExit (Collider other)
	{
	
		if(other.name=="second"){
			// Leaving clears the flag, so passing through the spot never completes the level.
			second_parked=false;
					}

	}
	
	void  OnGUI ()
	{
		
	}
}

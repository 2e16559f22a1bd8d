using UnityEngine;

public class choose_car : MonoBehaviour {

public Save_score saves;
	

	void Start () {
	
		// Find returns null for a missing or inactive object.
		GameObject flight_ui = GameObject.Find("UI flight"); 
		flight_ui.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

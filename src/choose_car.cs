using UnityEngine;

public class choose_car : MonoBehaviour {

public Save_score saves;
	

	void Start () {
	
		// Find returns null for a missing or inactive object.
		GameObject fui = GameObject.Find("UI flight"); 
		fui.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

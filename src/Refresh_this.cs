/*
 * Toggles the wp object off and on once at startup.
 */
using UnityEngine;

public class Refresh_this : MonoBehaviour {

public GameObject wp;
	

	void Start () {
	
		wp.SetActive(false);
		wp.SetActive(true);
	
	}
	
	void Update () {
	
	}
}

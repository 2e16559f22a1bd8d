/*
 * Each frame, once the object found as "Car1Prefab" is within 20 units, picks a random letter one
 * time, stores it in the shared Save_score with hit_now set, and shows its sprite; while that
 * close, a raised explode flag destroys the previous waypoint.
 */
using UnityEngine;

public class point_script : MonoBehaviour {
	public Sprite A;
	public Sprite B;
	public Sprite C;
	public Sprite D;

	public int assigned=0;
	public GameObject target;
	public Save_score saves;

	// Use this for initialization
	void Start () {
		target = GameObject.Find ("Car1Prefab");
	}
	
	// Update is called once per frame
	void Update () {
		float dis = Vector3.Distance (transform.position, target.transform.position);

		if (dis < 20 ) {

			if(assigned==0){
				// Integer Random.Range excludes its maximum, giving 1 to 4; being nonzero, it is
				// never rerolled.
				assigned = Random.Range (1, 5);
				saves.Letter=assigned;
                saves.hit_now = true;
				assign_tex();

			}

            if (saves.explode)
            {
                // Cleared first, so one raised flag destroys only one waypoint.
                saves.explode = false;

                // Finds the previous waypoint; for example, current_letter 3 finds "w2".
                GameObject letterObject = GameObject.Find("w" + (saves.current_letter-1));
                Debug.Log(letterObject.transform.name);
                Destroy(letterObject);
            }
			
		}

	}
	void assign_tex(){
        
        if (assigned==1)
        {
			GetComponent<SpriteRenderer>().sprite = A;
		}
		if (assigned==2)
        {
			GetComponent<SpriteRenderer>().sprite = B;
		}
		if (assigned==3)
        {
			GetComponent<SpriteRenderer>().sprite = C;
		}
		if (assigned==4)
        {
			GetComponent<SpriteRenderer>().sprite = D;
		}

	}

}

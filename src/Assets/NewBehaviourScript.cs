using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

    private Vector3 velocity;

	// Use this for initialization
	void Start () {
        velocity = new Vector3(0, 0.01f, 0);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Eases toward (0,-3,0) over about 5 seconds; velocity carries over between calls.
        gameObject.transform.position = Vector3.SmoothDamp(transform.position, new Vector3(0, -3, 0), ref velocity, 5);
    }
}

using UnityEngine;

public class SetCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
        float ratio = (float)Screen.width / Screen.height;
        // The size is 5 at a ratio of 0.625; wider screens get less, e.g. 0.75 gives 4.
        gameObject.GetComponent<Camera>().orthographicSize = 5 + (float)(0.625 - ratio) * 8;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

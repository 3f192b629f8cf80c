using UnityEngine;

public class Rotate_platform : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns about the local up axis at 15 degrees per second, one full turn every 24 seconds.
		transform.Rotate(Vector3.up * Time.deltaTime * 15);
		
	}
}

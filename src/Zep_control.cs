/*
 * Flies a rigidbody from on-screen buttons. Each frame, every touch is raycast from the camera
 * named "UICamera", and the name of the button hit sets a direction flag. The flags drive torque
 * and forces. When there is no input, the body is damped. At the end, all flags are cleared, so a
 * button acts only while a finger stays on it.
 */
using UnityEngine;

public class Zep_control : MonoBehaviour {



	public float thrust;

	public bool go_left = false;
	public bool go_right = false;
	public bool go_for = false;
	public bool go_back = false;
	public bool go_up = false;
	public bool go_down = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		foreach (Touch touch in Input.touches) {
						Camera cam = GameObject.Find ("UICamera").camera;
						RaycastHit hit;
						Ray ray = cam.ScreenPointToRay (touch.position);
			
						if (Physics.Raycast (ray, out hit)) {

								if (hit.transform.name == "left_btn") {
										go_left = true;
								}
								
								if (hit.transform.name == "right_btn") {
										go_right = true;
								}

								if (hit.transform.name == "forward_btn") {
										go_for = true;
								}
								
								if (hit.transform.name == "backward_btn") {
										go_back = true;
								}
								
								if (hit.transform.name == "u_btn") {
										go_up = true;
								}
								
								if (hit.transform.name == "d_btn") {
										go_down = true;
								}

						}

				}
		
		if (go_left) {
			// Roll torque is about the local forward axis. Left takes priority when both flags are
			// set. With neither set, angular velocity is cut to 92% each frame.
			rigidbody.AddTorque (transform.forward * -0.5f);
		} else if (go_right) {
			rigidbody.AddTorque (transform.forward * 0.5f);
		} else {
			rigidbody.angularVelocity = rigidbody.angularVelocity * 0.92f;
		}

		if (go_for) {
			// The forward button pushes along negative local up and the back button along positive
			// local up. The up and down buttons below push along local forward.
			rigidbody.AddForce (transform.up * -1 * thrust);
		} else if (go_back) {
			rigidbody.AddForce (transform.up * thrust);
		}
		
		if (go_up) {
			rigidbody.AddForce (transform.forward * thrust);
		} else if (go_down) {
			rigidbody.AddForce (transform.forward * -1 * thrust);
		}

		if (!go_back && !go_down && !go_for && !go_up) {
			// Linear damping applies only when none of the four thrust flags is set. Roll input
			// alone does not stop it.
			rigidbody.velocity = rigidbody.velocity * .995f;
		}



		go_back = false;
		go_down = false;
		go_for = false;

		go_left = false;
		go_right = false;
		go_up = false;

	}
}

/*
 * Holds the game paused behind a mission panel until the player clicks the object named "mission"
 * through the camera "missionCamera". The click hides the panel, resumes time, and shows the
 * controls and wheel. When no_mission is set, Start goes straight to that resumed state.
 */
using UnityEngine;

public class Mission_script : MonoBehaviour {

	public Save_score saves;
	public GameObject UI;
	public GameObject controls;
	public GameObject wheel;

	public bool examine_mission;
	public bool no_mission;

	void Start () {

		if(!no_mission){
			// A timeScale of 0 freezes physics and makes Time.deltaTime zero for every script
			// until the panel is clicked.
			Time.timeScale = 0;
		}else{
			Time.timeScale = 1;
			UI.SetActive(false);
			controls.SetActive(true);
			wheel.SetActive(true);
		}

	}

	void Update () {
		Camera cam = GameObject.Find ("missionCamera").camera;
		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0)) {
			if (Physics.Raycast(ray,out hit)){
				if(hit.transform.name == "mission"){
					UI.SetActive(false);

					if(examine_mission){
						Time.timeScale = 1;
						controls.SetActive(true);
						wheel.SetActive(true);
					}else{
						Time.timeScale = 1;
						controls.SetActive(true);
						wheel.SetActive(true);
					}
				}
			}
		}
	}
}

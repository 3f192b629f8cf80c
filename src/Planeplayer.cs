/*
 * Steers this object through waypoint objects named "w1", "w2" and so on. The count of waypoints
 * is the child count of waypoints. The next index comes from saves.current_letter, which any
 * script can also advance by setting saves.jump_next. A waypoint counts as passed once the object
 * comes within 1 unit of it and then moves more than 10 units away. If saves.hit_now is set at
 * that moment, the level is marked failed.
 */
using UnityEngine;

public class Planeplayer : MonoBehaviour {

	public GameObject waypoints;
	public int current_point = 1;
	public int num_child;
	public GameObject target;
	public float Speed = 5;

	public bool flight_comp = false;
	public bool passed = false;
	public Save_score saves;


	void Start () {

		reset_this();
		find_points();
		find_target();

		override_ui();
	
	}

	void find_points(){

		num_child = waypoints.transform.childCount;

	}

	void find_target(){

		// With 5 children, passing w5 moves current_point to 6 = num_child + 1. That ends the
		// flight and sets level_comp instead of looking for a "w6".
		if(current_point == num_child + 1){
			flight_comp = true;
			saves.level_comp = true;
		}else{
			target = GameObject.Find("w"+current_point);
		}
	}

	void next_point(){
		current_point = saves.current_letter + 1;
		saves.current_letter = current_point;
		find_target();
	}

	void override_ui(){
		GameObject wheel = GameObject.Find("Wheely");
		GameObject controls = GameObject.Find("controls");

		wheel.SetActive(false);
		controls.SetActive(false);
	}



	void Update () {

		if(saves.jump_next){
			saves.jump_next = false;
			next_point();
		}else{
			if(!flight_comp){
				Vector3 point = target.transform.position - transform.position;
				Quaternion qTo = Quaternion.LookRotation(point);
				
				// Speed/10 sets how fast the nose turns toward the target. The object always moves
				// along its current facing, so it flies in curves rather than straight at the
				// waypoint.
				transform.rotation = Quaternion.Lerp(transform.rotation, qTo, Time.deltaTime * (Speed/10));
				transform.position += transform.forward * Speed * Time.deltaTime;
				
				float dist = Vector3.Distance(transform.position, target.transform.position);
				
				if(dist < 1.0f && !passed){
					passed = true;
				}
				
				if(dist > 10 && passed){
					passed = false;

					if(saves.hit_now){
						saves.level_failed = true;
					}
					next_point();
				}

			}
		}

	}

	void reset_this(){

		saves.hit_now = false;
		saves.explode = false;
		saves.Letter = 0;
		current_point = 1;
		flight_comp = false;
		passed = false;
		saves.current_letter = 1;
		saves.jump_next = false;
	}




}

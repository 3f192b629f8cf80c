/*
 * Moves this object in an endless loop through w1, w2, w3, w4 and back to w1 at speed units per
 * second, facing its current target. The target advances when the remaining distance drops below
 * 1.
 */
using UnityEngine;

public class Players_Script : MonoBehaviour {
	
	public Transform w1;
	public Transform w2;
	public Transform w3;
	public Transform w4;
	
	private Transform target;
	
	private int t = 1;
	public float speed = 5;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(t == 1){
			target = w1;
		}
		if(t == 2){
			target = w2;
		}
		if(t == 3){
			target = w3;
		}
		
		if(t == 4){
			target = w4;
		}
		
		
		transform.LookAt(target);
		
		float step = speed * Time.deltaTime;
		
		// MoveTowards never overshoots the target, so the distance always falls below 1 and the
		// loop cannot stall past a waypoint.
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		float dist = Vector3.Distance(transform.position, target.position);
		
		if(dist < 1){
			change_t(t);
		}
	}
	
	void change_t(int num){
		if(num == 1){
			t = 2;
		}
		
		if(num == 2){
			t = 3;
		}

		if(num == 3){
			t = 4;
		}

		if(num == 4){
			t = 1;
		}
	}
}

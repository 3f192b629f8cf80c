/*
 * While the level is neither complete nor failed, counts timer down by real frame time and shows
 * it with one decimal on the "drift_counter" label. When it reaches zero, it pins the timer at 0
 * and marks the level failed.
 */
using UnityEngine;

public class against_clock : MonoBehaviour {

	public float timer;
	public Save_score saves;
	public UILabel yourText;
	private GameObject UI_target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(!saves.level_comp && !saves.level_failed){
			UI_target = GameObject.Find("drift_counter");
			yourText = UI_target.GetComponent<UILabel>();
			yourText.text = timer.ToString("F1");

			if(timer <= 0){
				timer = 0;
				saves.level_failed = true;
			}else{
				timer -= Time.deltaTime;
			}
		
		}

	}
}

using UnityEngine;

public class Stars_counter : MonoBehaviour {

	public Save_score saves;
	public UILabel yourText;
	public checkpointsystem chp;
	public float time_to_finish = 150;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown starts at 150 seconds. The label shows the whole seconds left, truncated,
		// so 12.7 displays as 12.
		if(time_to_finish > 0){
			time_to_finish -= Time.deltaTime;
			yourText = gameObject.GetComponent<UILabel>();
			yourText.text = "" + (int)time_to_finish;
		}else{
			// fail_level sets level_failed and reports the loss, so this check stops it being
			// called again on later frames. An object named "Zep" with checkpointsystem must exist.
			if(!saves.level_failed){
				chp = GameObject.Find("Zep").GetComponent<checkpointsystem>();
				chp.fail_level();
			}
		}
	
	}
}

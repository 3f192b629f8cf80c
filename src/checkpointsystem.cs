/*
 * Tracks a run of checkpoints for the current level. Start resumes time, clears the complete and
 * failed flags, and reports the level start. Each trigger tagged "Friend" is hidden and lowers
 * checlpoint_num. Any collision fails the level. Finishing or failing reports the result, calls
 * the GameManager screen, and runs show_ads.
 */
using UnityEngine;


public class checkpointsystem : MonoBehaviour {

	public Save_score saves;
	public GameManager manager;

	public int checlpoint_num = 1;

	// Use this for initialization
	void Start () {



		Time.timeScale = 1;

		saves.level_comp = false;
		saves.level_failed = false;
		Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Start", null, -1);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){

		if(other.transform.tag == "Friend"){
			// The count is checked before it is lowered. Starting from 1, the first Friend only
			// brings it to 0, and the second one finishes. Later Friends take it below 0 and never
			// finish again.
			if(checlpoint_num == 0){	
				finish_level();
			}
			
			other.gameObject.SetActive(false);
			checlpoint_num -= 1;
		}
	}

	void OnCollisionEnter(Collision other){
		fail_level();
	}

	void finish_level(){

		Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Win", null, -1);

		saves.level_comp = true;
		saves.save_progress();

		if(saves.current_lvl == 15){
			// Level 15 gets the game-complete screen. Every other level gets the level-complete
			// screen.
			manager.init_game_comp();
		}else{
			manager.init_level_comp();
		}

		show_ads();
	}

	public void fail_level(){

		if(!saves.level_failed){
			saves.level_failed = true;
			Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Lose", null, -1);
			manager.init_level_failed();
		}
		show_ads();
	}

	void show_ads(){

		if(AppLovin.HasPreloadedInterstitial()){
			AppLovin.ShowInterstitial();
		}else{
			AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
			AdmobAd.Instance().LoadInterstitialAd();
		}

		GameObject.Instantiate(Resources.Load("housead"));
	}

}

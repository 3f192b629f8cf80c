using UnityEngine;

/// <summary>
/// Shared game state. It persists across scene loads, so selection, gameplay and timers all see the
/// same instance.
/// </summary>
public class Save_score : MonoBehaviour {

	public  bool drifting = false;

	public  int Letter = 0;
	public  int current_letter = 1;
	public bool jump_next = false;

	public  bool hit_now = false;
	public  bool explode = false;

	public  bool level_comp = false;
	public bool level_failed = false;

	public bool mute = false;
	public bool people_on = false;

	public int gem1;
	public int gem2;
	public int gem3;
	public int gem4;

	public bool skip_menu = false;
	public int current_score = 0;

	public int lvl1_score;
	public int lvl2_score;
	public int lvl3_score;
	public int lvl4_score;
	public int lvl5_score;
	public int lvl6_score;
	public int lvl7_score;
	public int lvl8_score;
	public int lvl9_score;
	public int lvl10_score;

	public int lvl11_score;
	public int lvl12_score;
	public int lvl13_score;
	public int lvl14_score;
	public int lvl15_score;
	public int lvl16_score;
	public int lvl17_score;
	public int lvl18_score;
	public int lvl19_score;
	public int lvl20_score;
	public int stars = 0;

	public int lvl_num = 1;
	public int selected_car = 1;
	public int current_lvl = 1;

	public string game_mode = "high";

	public int lang_setup = 1;

	// The one shared instance: the first Save_score to wake.
	public static Save_score instance;

	void Awake(){
		// A scene loaded again brings a Save_score of its own, which gives way to the kept one.
		if(instance != null){
			Destroy(gameObject);
			return;
		}
		instance = this;
		// Keeps this object alive between scenes, so its fields carry level choice and flags from
		// one scene to the next.
		DontDestroyOnLoad(transform.gameObject);
		// Saved progress comes back here, before Level_selection.Start reads lvl_num. A fresh
		// install gets the starting values first.
		if(!PlayerPrefs.HasKey("lvl_num")){
			assign_vars();
		}
		load_game();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void save_progress(){
		level_comp = true;
		// Only finishing the highest unlocked level unlocks the next. Replaying an earlier one
		// leaves lvl_num unchanged. For example, lvl_num 3 with current_lvl 3 becomes 4.
		if(current_lvl == lvl_num){
			lvl_num += 1;
		}

		PlayerPrefs.SetInt("stars", stars);
		PlayerPrefs.SetInt("lvl_num", lvl_num);
	}

	public void load_game(){
		// PlayerPrefs.GetInt returns 0 for a missing key. Without assign_vars having run, a fresh
		// install would load lvl_num 0.
		lvl_num = PlayerPrefs.GetInt("lvl_num");
		stars = PlayerPrefs.GetInt("stars");
	}

	/// <summary>
	/// Writes the starting values of level 1 unlocked and no stars. It does not change the fields
	/// in memory.
	/// </summary>
	public void assign_vars(){
		PlayerPrefs.SetInt("lvl_num", 1);
		PlayerPrefs.SetInt("stars", 0);
	}

	public void more_games_fun(){

		try{
			
			Application.OpenURL("market://search?q=pub:ExampleStudio");
			
		}
		catch{
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
			
		}

	}

	public void sound_fun(){

		// Keeps the flag and the AudioSource mute state in step. This needs an AudioSource on the
		// same object.
		if(!mute){
			mute = true;
			audio.mute = true;
		}else{
			mute = false;
			audio.mute = false;
		}

	}
	
}

/*
 * Runs the level-select screen. Start takes the kept Save_score and draws a lock over each level
 * button from 2 to 20 that the saved lvl_num has not reached. Each left click is raycast from the
 * camera named "UICamera", and the name of the object it hits picks the action: sound, menu, car
 * selection, more games, an interstitial ad, or a level. A level button works only when unlocked.
 * level_selected stores the chosen level in the shared Save_score and loads the "levels" scene,
 * which reads it there.
 */
using UnityEngine;

public class Level_selection : MonoBehaviour {
	/// <summary>
	/// Any value set in the inspector is replaced in Start, so every read of saves in this class
	/// goes to the shared instance.
	/// </summary>
	public Save_score saves;


	/// <summary>
	/// UI_target and yourSprite are scratch references. Each Find/GetComponent pair overwrites
	/// them, and no value from them carries between calls.
	/// </summary>
	private GameObject UI_target;
	public UISprite yourSprite;

	// Use this for initialization
	void Start () {
	
		// The kept Save_score. When this scene is loaded again, its own copy gives way to it.
		saves = Save_score.instance;
		// This runs after saves is assigned because detect_level reads saves.lvl_num to decide
		// which locks to clear.
		detect_level();
	
	}
	
	// Update is called once per frame
	void Update () {

		// The camera is looked up by name on every frame, so an object named "UICamera" with a
		// Camera must exist. The ray is built from the mouse position but is cast only on a click.
		Camera cam = GameObject.Find ("UICamera").camera;
		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		
		// GetMouseButtonDown is true only on the frame the button goes down, so holding the button
		// fires an action once. Physics.Raycast returns the nearest collider on the ray, so a
		// button hidden behind another collider cannot be hit.
		if (Input.GetMouseButtonDown(0)) {
			if (Physics.Raycast(ray,out hit)){
				
				// These are separate ifs, not an else-if chain. Because a transform has one name,
				// at most one branch matches per click.
				if(hit.transform.name == "sound_btn"){
					saves.sound_fun();
				}
				
				if(hit.transform.name == "menu_btn"){
					Application.LoadLevel("menu");
				}
				
				if(hit.transform.name == "select_btn"){
					Application.LoadLevel("car_selection");
				}
				
				if(hit.transform.name == "more_btn"){
					saves.more_games_fun();
				}
				
				// This shows an ad and stays on this screen. No scene is loaded.
				if(hit.transform.name == "skip_btn"){
					VungleAd.Instance().PlayInterstitialAd();
				}
				// Level 1 is never gated. Every later button n needs lvl_num >= n. For example,
				// with lvl_num 3, btn3 loads level 3, while a click on btn4 matches no branch and
				// does nothing.
				if(hit.transform.name == "btn1"){
					level_selected(1);
				}
				if(hit.transform.name == "btn2" && saves.lvl_num >= 2 ){
					level_selected(2);
				}

				if(hit.transform.name == "btn3" && saves.lvl_num >= 3 ){
					level_selected(3);
				}

				if(hit.transform.name == "btn4" && saves.lvl_num >= 4 ){
					level_selected(4);
				}
				if(hit.transform.name == "btn5" && saves.lvl_num >= 5 ){
					level_selected(5);
				}
				if(hit.transform.name == "btn6" && saves.lvl_num >= 6 ){
					level_selected(6);
				}
				if(hit.transform.name == "btn7" && saves.lvl_num >= 7 ){
					level_selected(7);
				}

				if(hit.transform.name == "btn8" && saves.lvl_num >= 8 ){
					level_selected(8);
				}
				if(hit.transform.name == "btn9" && saves.lvl_num >= 9 ){
					level_selected(9);
				}
				if(hit.transform.name == "btn10" && saves.lvl_num >= 10 ){
					level_selected(10);
				}
				if(hit.transform.name == "btn11" && saves.lvl_num >= 11 ){
					level_selected(11);
				}
				if(hit.transform.name == "btn12" && saves.lvl_num >= 12 ){
					level_selected(12);
				}
				if(hit.transform.name == "btn13" && saves.lvl_num >= 13 ){
					level_selected(13);
				}
				if(hit.transform.name == "btn14" && saves.lvl_num >= 14 ){
					level_selected(14);
				}
				if(hit.transform.name == "btn15" && saves.lvl_num >= 15 ){
					level_selected(15);
				}

				if(hit.transform.name == "btn16" && saves.lvl_num >= 16 ){
					level_selected(16);
				}
				if(hit.transform.name == "btn17" && saves.lvl_num >= 17 ){
					level_selected(17);
				}
				if(hit.transform.name == "btn18" && saves.lvl_num >= 18 ){
					level_selected(18);
				}
				if(hit.transform.name == "btn19" && saves.lvl_num >= 19 ){
					level_selected(19);
				}
				if(hit.transform.name == "btn20" && saves.lvl_num >= 20 ){
					level_selected(20);
				}
				
			}
			
		}

	}

	/// <summary>
	/// This works in two passes over the scene objects. The first pass hides the loading sprite and
	/// sets the "lock" sprite on lock2 through lock20. The second pass sets the sprite name "NONE"
	/// on each lock whose number is at most lvl_num. With lvl_num 4, lock2 to lock4 end as "NONE"
	/// and lock5 to lock20 keep "lock". Every named object must be present with a UISprite, because
	/// the result of Find is used directly.
	/// </summary>
	void detect_level(){

		UI_target = GameObject.Find("loading_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		// The loading sprite starts hidden. level_selected switches it to "loading" just before
		// the scene change.
		yourSprite.spriteName = "NONE";

		UI_target = GameObject.Find("lock2");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock3");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock4");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock5");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock6");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock7");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock8");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock9");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock10");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock11");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock12");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock13");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock14");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock15");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock16");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock17");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock18");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock19");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("lock20");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";


		// With lvl_num 1 or lower, no lock is cleared. With a value of 20 or more, all nineteen
		// locks are cleared. This threshold matches the one Update uses to accept a click on the
		// same button.
		if(saves.lvl_num >= 2){
			UI_target = GameObject.Find("lock2");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

		if(saves.lvl_num >= 3){
			UI_target = GameObject.Find("lock3");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

		if(saves.lvl_num >= 4){
			UI_target = GameObject.Find("lock4");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

		if(saves.lvl_num >= 5){
			UI_target = GameObject.Find("lock5");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

		if(saves.lvl_num >= 6){
			UI_target = GameObject.Find("lock6");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 7){
			UI_target = GameObject.Find("lock7");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 8){
			UI_target = GameObject.Find("lock8");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 9){
			UI_target = GameObject.Find("lock9");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 10){
			UI_target = GameObject.Find("lock10");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

		if(saves.lvl_num >= 11){
			UI_target = GameObject.Find("lock11");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

		if(saves.lvl_num >= 12){
			UI_target = GameObject.Find("lock12");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

		if(saves.lvl_num >= 13){
			UI_target = GameObject.Find("lock13");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 14){
			UI_target = GameObject.Find("lock14");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 15){
			UI_target = GameObject.Find("lock15");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 16){
			UI_target = GameObject.Find("lock16");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 17){
			UI_target = GameObject.Find("lock17");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 18){
			UI_target = GameObject.Find("lock18");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 19){
			UI_target = GameObject.Find("lock19");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		if(saves.lvl_num >= 20){
			UI_target = GameObject.Find("lock20");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}


	}

	/// <summary>
	/// Called only from Update, after the lock check has passed. It shows the loading sprite,
	/// records the level, and starts the scene load. The sprite is shown first so that it is
	/// visible while "levels" loads.
	/// </summary>
	void level_selected(int num){
		UI_target = GameObject.Find("loading_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "loading";
		// The kept Save_score survives the scene load, so the "levels" scene sees this value.
		// Save_score.save_progress raises lvl_num only when current_lvl equals lvl_num. With
		// lvl_num 5, replaying level 3 unlocks nothing, while winning level 5 raises lvl_num to 6.
		saves.current_lvl = num;
		Application.LoadLevel("levels");
	}
}

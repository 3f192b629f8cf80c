// The start. It does the host's part: builds the objects that the level select and level scenes
// would hold, clicks and touches, runs frames and prints what the scripts did. The first argument
// names the level select button to click (btn1 when none).
using System;
using System.Linq;
using UnityEngine;

static class Program {
	/// <summary>
	/// Creates a named object at (x, y, z) and attaches T. AddComponent wakes a script on an active
	/// object, so T's Awake runs here, before the caller fills its fields, while Start waits for
	/// the next Host.Frame.
	/// </summary>
	static T add<T>(string name, float x, float y, float z = 0) where T : Component, new() {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Each button is a 40 by 40 box, so btn1 at x = 50 covers 30 to 70, and the 50-unit spacing
	/// below leaves gaps between neighbours.
	/// </summary>
	static Collider button(string name, float x, float y) {
		Collider c = add<Collider>(name, x, y);
		c.size = new Vector3(40, 40, 1);
		return c;
	}

	static void Main(string[] args) {
		string clicked = args.Length > 0 ? args[0] : "btn1";

		// The level select scene: UI objects in a row along x, seen by UICamera from z = -10.
		add<Camera>("UICamera", 0, 0, -10);
		Save_score saves = add<Save_score>("saves", 0, 0);
		saves.gameObject.AddComponent<AudioSource>();
		add<UISprite>("loading_s", 0, 0);
		for (int n = 2; n <= 20; n++) add<UISprite>("lock" + n, 0, 0);
		// Twenty level buttons and then five side buttons: 25 names placed at x = 50, 100, up to
		// 1250 on y = 100.
		string[] buttons = Enumerable.Range(1, 20).Select(n => "btn" + n).Concat(new[] { "sound_btn", "menu_btn", "select_btn", "more_btn", "skip_btn" }).ToArray();
		for (int i = 0; i < buttons.Length; i++) button(buttons[i], 50 * (i + 1), 100);
		add<Level_selection>("level_select", 0, 0).saves = saves;

		// This first frame starts every script built so far, after saves has been assigned above.
		Host.Frame();
		Console.WriteLine("saved lvl_num: " + saves.lvl_num);
		Console.WriteLine("locks 2-20: " + string.Join(" ", Enumerable.Range(2, 19).Select(n => GameObject.Find("lock" + n).GetComponent<UISprite>().spriteName)));
		// Find gives null for a name that is absent or that belongs to an inactive object.
		GameObject target = GameObject.Find(clicked);
		if (target == null) {
			Console.WriteLine("no button named " + clicked);
			return;
		}
		// UICamera sits at x = 0, y = 0, so the ray starts at (x, 100, -10) and runs along +z into
		// the button box at that point.
		Host.Click(target.transform.position);
		Console.WriteLine("clicked " + clicked + ": current_lvl " + saves.current_lvl + ", mute " + saves.mute + ", scene loaded: " + (Application.loadedLevelName == "" ? "none" : Application.loadedLevelName));
		// LoadLevel has cleared every object not marked to be kept, so the level scene is built
		// anew with its own UICamera, while the saves reference is still held here.
		if (Application.loadedLevelName != "levels") return;

		// The level scene. The mission briefing comes last, so its Start stops time after
		// checkpointsystem's Start has resumed it.
		add<Camera>("UICamera", 0, 0, -10);
		GameObject zep = new GameObject("Zep");
		Rigidbody body = zep.AddComponent<Rigidbody>();
		GameManager manager = add<GameManager>("GameManager", 0, 0);
		manager.level_comp_panel = new GameObject("level_comp_panel");
		manager.game_comp_panel = new GameObject("game_comp_panel");
		manager.level_failed_panel = new GameObject("level_failed_panel");
		foreach (GameObject panel in new[] { manager.level_comp_panel, manager.game_comp_panel, manager.level_failed_panel }) panel.SetActive(false);
		checkpointsystem chp = zep.AddComponent<checkpointsystem>();
		chp.saves = saves;
		chp.manager = manager;
		zep.AddComponent<Zep_control>().thrust = 10;
		GameObject controls = new GameObject("controls");
		// forward_btn at (100, 100) hangs under controls, so while controls is inactive the
		// raycast and Find both skip it.
		button("forward_btn", 100, 100).transform.parent = controls.transform;
		WheelRotation wheel = add<WheelRotation>("Wheely", 0, 0);
		wheel.maximumAngle = 90;
		UILabel countdown = add<UILabel>("countdown", 0, 0);
		countdown.gameObject.AddComponent<Stars_counter>().saves = saves;
		Collider[] friends = { add<Collider>("checkpoint1", 0, 0, 500), add<Collider>("checkpoint2", 0, 0, 1000) };
		foreach (Collider friend in friends) friend.gameObject.tag = "Friend";
		// The briefing camera sits at x = 2000, so a ray from it through screen point (100, 100)
		// starts at (2100, 100, -10) and meets the mission button.
		Mission_script mission = add<Mission_script>("missionCamera", 2000, 0, -10);
		mission.gameObject.AddComponent<Camera>();
		mission.saves = saves;
		mission.UI = button("mission", 2100, 100).gameObject;
		mission.controls = controls;
		mission.wheel = wheel.gameObject;
		controls.SetActive(false);
		wheel.gameObject.SetActive(false);

		Host.Frame();
		Console.WriteLine("briefing shown: " + mission.UI.activeSelf + ", time scale " + Time.timeScale);
		Host.Click(new Vector3(100, 100, 0));
		Console.WriteLine("mission tapped: briefing shown " + mission.UI.activeSelf + ", controls " + controls.activeSelf + ", wheel " + wheel.gameObject.activeSelf + ", time scale " + Time.timeScale);

		// A stationary finger rests on forward_btn for 30 frames of 1/60 s. Time.deltaTime is
		// scaled by timeScale, so the push counts only once the briefing has resumed time.
		Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(100, 100), phase = TouchPhase.Stationary } };
		for (int i = 0; i < 30; i++) Host.Frame();
		Input.touches = new Touch[0];
		Console.WriteLine("forward_btn held 30 frames: Zep velocity " + body.velocity + ", countdown " + countdown.text);

		// No physics engine runs here, so trigger contacts are delivered by hand, one checkpoint
		// after the other.
		foreach (Collider friend in friends) zep.SendMessage("OnTriggerEnter", friend);
		Console.WriteLine("checkpoints passed: level_comp " + saves.level_comp + ", level complete panel " + manager.level_comp_panel.activeSelf + ", time scale " + Time.timeScale + ", house ad shown " + (GameObject.Find("housead(Clone)") != null));
		Console.WriteLine("lvl_num saved: " + PlayerPrefs.GetInt("lvl_num"));
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's scene, time and input are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part in a test: a fresh scene and the objects that a scene would hold.</summary>
static class Scene {
	/// <summary>Starts a new run: clears the scene, time and input and forgets the shared Save_score; wipes saved progress unless kept. Returns what gets printed.</summary>
	public static StringWriter fresh(bool keep_progress = false) {
		Application.LoadLevel("test");
		Save_score.instance = null;
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		if (!keep_progress) File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	public static Transform point(string name, float x, float y, float z) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g.transform;
	}

	public static T add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new() {
		return point(name, x, y, z).gameObject.AddComponent<T>();
	}

	/// <summary>A 40 px square button collider, in front of a UICamera at z -10.</summary>
	public static Collider button(string name, float x, float y) {
		Collider c = add<Collider>(name, x, y);
		c.size = new Vector3(40, 40, 1);
		return c;
	}

	public static Save_score saves() {
		Save_score saves = add<Save_score>("saves");
		saves.gameObject.AddComponent<AudioSource>();
		return saves;
	}

	/// <summary>The level select screen, with its buttons along y 100 at x 50, 100, ... (see click).</summary>
	public static Level_selection level_select(Save_score saves) {
		add<Camera>("UICamera", 0, 0, -10);
		add<UISprite>("loading_s");
		for (int n = 2; n <= 20; n++) add<UISprite>("lock" + n);
		for (int n = 1; n <= 20; n++) button("btn" + n, 50 * n, 100);
		string[] side = { "sound_btn", "menu_btn", "select_btn", "more_btn", "skip_btn" };
		for (int i = 0; i < side.Length; i++) button(side[i], 50 * i, 300);
		Level_selection select = add<Level_selection>("level_select");
		select.saves = saves;
		return select;
	}

	public static void click(string name) {
		Host.Click(GameObject.Find(name).transform.position);
	}

	public static string sprite(string name) {
		return GameObject.Find(name).GetComponent<UISprite>().spriteName;
	}

	/// <summary>A level: the Zep's checkpointsystem wired to a GameManager with hidden panels.</summary>
	public static checkpointsystem level(Save_score saves) {
		GameManager manager = add<GameManager>("GameManager");
		manager.level_comp_panel = new GameObject("level_comp_panel");
		manager.game_comp_panel = new GameObject("game_comp_panel");
		manager.level_failed_panel = new GameObject("level_failed_panel");
		foreach (GameObject panel in new[] { manager.level_comp_panel, manager.game_comp_panel, manager.level_failed_panel }) panel.SetActive(false);
		checkpointsystem chp = add<checkpointsystem>("Zep");
		chp.saves = saves;
		chp.manager = manager;
		return chp;
	}

	public static Collider friend() {
		Collider c = add<Collider>("checkpoint", 0, 0, 500);
		c.gameObject.tag = "Friend";
		return c;
	}

	public static int count(StringWriter log, string line) {
		return log.ToString().Split('\n').Count(l => l.Trim() == line);
	}
}

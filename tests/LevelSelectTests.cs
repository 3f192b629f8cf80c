/*
 * Checks the level select scene that Scene.level_select builds around a Save_score. It tests which
 * lock sprites clear for a given lvl_num, which buttons load which scene, and what the sound,
 * store, ad and scene buttons do. It also checks that progress saved to PlayerPrefs comes back
 * after a fresh start with keep_progress set. Clicks go through Scene.click only after a first
 * Host.Frame has started the scripts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests {
	[Fact]
	public void locks_follow_lvl_num_and_only_unlocked_buttons_load_a_level() {
		Scene.fresh();
		Save_score saves = Scene.saves();
		// lvl_num 4 unlocks levels 1 to 4: locks 2, 3 and 4 read NONE, and the 16 locks from 5 to
		// 20 read lock.
		saves.lvl_num = 4;
		Scene.level_select(saves);
		Host.Frame();
		Assert.Equal("NONE", Scene.sprite("loading_s"));
		Assert.All(Enumerable.Range(2, 3), n => Assert.Equal("NONE", Scene.sprite("lock" + n)));
		Assert.All(Enumerable.Range(5, 16), n => Assert.Equal("lock", Scene.sprite("lock" + n)));

		// A locked button is expected to leave current_lvl at 1 and loading_s at NONE.
		Scene.click("btn5");
		Assert.Equal("test", Application.loadedLevelName);
		Assert.Equal(1, saves.current_lvl);
		Assert.Equal("NONE", Scene.sprite("loading_s"));

		UISprite loading = GameObject.Find("loading_s").GetComponent<UISprite>();
		Scene.click("btn4");
		Assert.Equal("loading", loading.spriteName);
		Assert.Equal(4, saves.current_lvl);
		Assert.Equal("levels", Application.loadedLevelName);
	}

	[Fact]
	public void side_buttons_toggle_sound_change_scene_open_the_store_and_ask_for_an_ad() {
		var log = Scene.fresh();
		Save_score saves = Scene.saves();
		Scene.level_select(saves);
		Host.Frame();
		Scene.click("sound_btn");
		Assert.True(saves.mute && saves.audio.mute);
		Scene.click("sound_btn");
		Assert.False(saves.mute || saves.audio.mute);
		Scene.click("more_btn");
		Assert.Equal(1, Scene.count(log, "Application.OpenURL: market://search?q=pub:ExampleStudio"));
		Scene.click("skip_btn");
		Assert.Equal(1, Scene.count(log, "Vungle: interstitial asked"));
		Scene.click("menu_btn");
		Assert.Equal("menu", Application.loadedLevelName);

		// Back on the level select scene, which holds a Save_score of its own.
		Scene.level_select(Scene.saves());
		Scene.click("sound_btn");
		Assert.True(saves.mute && saves.audio.mute);
		Scene.click("select_btn");
		Assert.Equal("car_selection", Application.loadedLevelName);
	}

	[Fact]
	public void progress_starts_at_level_1_unlocks_only_from_the_highest_level_and_comes_back_after_a_restart() {
		Scene.fresh();
		Save_score saves = Scene.saves();
		Assert.Equal(1, saves.lvl_num);
		saves.current_lvl = 1;
		// Saving from level 1, the highest level reached, raises lvl_num to 2; saving again from
		// level 1 with the stars changed leaves it at 2.
		saves.save_progress();
		Assert.Equal(2, saves.lvl_num);
		saves.stars = 5;
		saves.save_progress();
		Assert.Equal(2, saves.lvl_num);

		Scene.fresh(keep_progress: true);
		Save_score restarted = Scene.saves();
		Assert.Equal(2, restarted.lvl_num);
		Assert.Equal(5, restarted.stars);
	}
}

/*
 * Plays one level through in the stub engine: btn1 on the level select loads the levels scene with
 * level 1, the level scene is built and started, and two Friend triggers are sent in turn. The
 * test then expects the level complete panel alone, stopped time, lvl_num 2 in PlayerPrefs, and
 * one each of the analytics and ad lines in the log that Scene.fresh returns.
 */
using UnityEngine;
using Xunit;

public class FlowTests {
	[Fact]
	public void chosen_level_finished_through_both_checkpoints_shows_level_complete_and_saves_the_next() {
		var log = Scene.fresh();
		Save_score saves = Scene.saves();
		Scene.level_select(saves);
		Host.Frame();
		Scene.click("btn1");
		Assert.Equal("levels", Application.loadedLevelName);
		Assert.Equal(1, saves.current_lvl);

		checkpointsystem chp = Scene.level(saves);
		Collider first = Scene.friend(), second = Scene.friend();
		Host.Frame();
		chp.gameObject.SendMessage("OnTriggerEnter", first);
		Assert.False(first.gameObject.activeSelf);
		Assert.False(saves.level_comp);
		chp.gameObject.SendMessage("OnTriggerEnter", second);

		Assert.True(saves.level_comp);
		Assert.True(chp.manager.level_comp_panel.activeSelf);
		Assert.False(chp.manager.game_comp_panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("lvl_num"));
		Assert.Equal(1, Scene.count(log, "Analytics: Level 1 Start"));
		Assert.Equal(1, Scene.count(log, "Analytics: Level 1 Win"));
		Assert.Equal(1, Scene.count(log, "AdMob: interstitial load asked"));
		Assert.NotNull(GameObject.Find("housead(Clone)"));
	}
}

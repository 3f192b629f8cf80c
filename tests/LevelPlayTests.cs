/*
 * Builds single pieces of a level scene and drives them with Host.Frame, clicks and SendMessage.
 * It covers the mission briefing and the time it stops, the checkpoint system's game-complete and
 * crash paths, the star countdown, the against-the-clock timer, language labels and the car
 * choice. Each part begins with Scene.fresh, and counts of printed analytics and ad lines are read
 * from the log that call returns.
 */
using UnityEngine;
using Xunit;

public class LevelPlayTests {
	/// <summary>
	/// The camera at z = -10 and the button at (100, 100) let Host.Click at that point hit the
	/// briefing; controls and wheel start hidden, so the test can see them switched on.
	/// </summary>
	static Mission_script briefing(bool no_mission) {
		Mission_script mission = Scene.add<Mission_script>("missionCamera", 0, 0, -10);
		mission.gameObject.AddComponent<Camera>();
		mission.no_mission = no_mission;
		mission.UI = Scene.button("mission", 100, 100).gameObject;
		mission.controls = new GameObject("controls");
		mission.wheel = new GameObject("Wheely");
		mission.controls.SetActive(false);
		mission.wheel.SetActive(false);
		return mission;
	}

	[Fact]
	public void briefing_stops_time_until_tapped_unless_there_is_no_mission() {
		Scene.fresh();
		Mission_script mission = briefing(false);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.False(mission.controls.activeSelf);
		Host.Click(new Vector3(100, 100, 0));
		Assert.Equal(1, Time.timeScale);
		Assert.False(mission.UI.activeSelf);
		Assert.True(mission.controls.activeSelf && mission.wheel.activeSelf);

		Scene.fresh();
		// Time is stopped first, so a reading of 1 after the frame shows that the no-mission path
		// resumes it.
		Time.timeScale = 0;
		mission = briefing(true);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(mission.UI.activeSelf);
		Assert.True(mission.controls.activeSelf && mission.wheel.activeSelf);
	}

	[Fact]
	public void level_15_shows_game_complete_and_a_crash_fails_the_level_once_with_ads_each_time() {
		var log = Scene.fresh();
		Save_score saves = Scene.saves();
		saves.current_lvl = 15;
		checkpointsystem chp = Scene.level(saves);
		Host.Frame();
		chp.gameObject.SendMessage("OnTriggerEnter", Scene.friend());
		chp.gameObject.SendMessage("OnTriggerEnter", Scene.friend());
		Assert.True(chp.manager.game_comp_panel.activeSelf);
		Assert.False(chp.manager.level_comp_panel.activeSelf);

		log = Scene.fresh();
		chp = Scene.level(saves);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(saves.level_comp);
		// Two crashes in a row: the test expects one Lose event and the failed panel, but an
		// interstitial load for each crash.
		chp.gameObject.SendMessage("OnCollisionEnter", new Collision());
		chp.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.True(saves.level_failed);
		Assert.True(chp.manager.level_failed_panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Scene.count(log, "Analytics: Level 15 Lose"));
		Assert.Equal(2, Scene.count(log, "AdMob: interstitial load asked"));
	}

	[Fact]
	public void countdown_shows_whole_seconds_and_running_out_shows_the_failed_panel_once() {
		var log = Scene.fresh();
		Save_score saves = Scene.saves();
		checkpointsystem chp = Scene.level(saves);
		Stars_counter counter = Scene.add<Stars_counter>("countdown");
		UILabel label = counter.gameObject.AddComponent<UILabel>();
		counter.saves = saves;
		counter.time_to_finish = 12.7f;
		// A zero-second frame runs Start and Update without using any time, so 12.7 seconds shows
		// as the whole 12.
		Host.Frame(0);
		Assert.Equal("12", label.text);
		// Thirteen seconds overrun the 12.7 that are left, and the two frames after it must not
		// send a second Lose event.
		Host.Frame(13);
		Host.Frame();
		Host.Frame();
		Assert.True(chp.manager.level_failed_panel.activeSelf);
		Assert.Equal(1, Scene.count(log, "Analytics: Level 1 Lose"));
	}

	[Fact]
	public void against_the_clock_counts_down_to_0_then_fails_and_stops_once_the_level_is_complete() {
		Scene.fresh();
		Save_score saves = Scene.saves();
		UILabel label = Scene.add<UILabel>("drift_counter");
		against_clock clock = label.gameObject.AddComponent<against_clock>();
		clock.saves = saves;
		clock.timer = 1;
		// Three half-second frames take the one-second timer to 0: the label reads 1.0 after the
		// first frame and 0.0 at the end, and the timer stays at 0 rather than going below.
		Host.Frame(0.5f);
		Assert.Equal("1.0", label.text);
		Host.Frame(0.5f);
		Host.Frame(0.5f);
		Assert.Equal("0.0", label.text);
		Assert.Equal(0, clock.timer);
		Assert.True(saves.level_failed);

		// With the level complete, a half-second frame leaves both the timer at 3 and the label
		// unchanged.
		saves.level_failed = false;
		saves.level_comp = true;
		clock.timer = 3;
		Host.Frame(0.5f);
		Assert.Equal(3, clock.timer);
		Assert.Equal("0.0", label.text);
	}

	[Fact]
	public void language_labels_follow_lang_setup_and_other_values_leave_the_text() {
		Scene.fresh();
		Save_score saves = Scene.saves();
		saves.lang_setup = 3;
		change_lang german = Scene.add<UILabel>("title").gameObject.AddComponent<change_lang>();
		german.ge = "Stufe";
		german.saves = saves;
		Host.Frame();
		Assert.Equal("Stufe", german.yourText.text);

		// lang_setup 5 is expected to leave the label's own text in place.
		saves.lang_setup = 5;
		UILabel other = Scene.add<UILabel>("other");
		other.text = "Level";
		other.gameObject.AddComponent<change_lang>().saves = saves;
		Host.Frame();
		Assert.Equal("Level", other.text);
	}

	[Fact]
	public void car_and_its_camera_are_switched_on_at_start() {
		Scene.fresh();
		choose_car choice = Scene.add<choose_car>("car_choice");
		choice.car1 = new GameObject("car1");
		choice.cam1 = new GameObject("cam1");
		choice.car1.SetActive(false);
		choice.cam1.SetActive(false);
		Host.Frame();
		Assert.True(choice.car1.activeSelf && choice.cam1.activeSelf);
	}
}

/*
 * Drives each gameplay job end to end through Play. A test loads a menu or a map part on a reset
 * engine, then sends the messages, trigger hits or key presses a player would cause. It advances
 * the clock with Engine.Run and reads back which objects are shown, component fields, saved
 * PlayerPrefs and printed lines. Timed behaviour is pinned by running to just before a deadline,
 * asserting nothing has happened yet, then stepping a little past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through the scenes as the example host builds them.</summary>
public class JobTests
{
	[Fact]
	public void Splash_asks_for_an_ad_at_4s_and_shows_the_menu_at_16s()
	{
		Play.Load(0);
		// With the time scale at zero the splash is still expected to reach the ad and the menu,
		// so its waits cannot depend on scaled time.
		Time.timeScale = 0;
		// 3.9 s then 0.2 s brackets the 4 s ad request: nothing about MainMenu may print before
		// it, and the request must print in the 3.9 to 4.1 s window.
		Assert.DoesNotContain("MainMenu", Play.Log(() => Engine.Run(3.9f)));
		Assert.Contains("Interstitial ad asked for: MainMenu", Play.Log(() => Engine.Run(0.2f)));
		// At 4.1 + 11.9 = 16.0 s the menu is still hidden; the next 0.2 s, to 16.2 s, must show it
		// and hide the splash.
		Engine.Run(11.9f);
		Assert.False(Play.Shown("MainMenu"));
		Engine.Run(0.2f);
		Assert.True(Play.Shown("MainMenu"));
		Assert.False(Play.Shown("Splash"));
	}

	[Fact]
	public void Main_menu_fades_between_panels_and_loads_the_level_chosen()
	{
		Play.Load(0);
		// 16.1 s gets past the splash, so MainMenu is up before its buttons are sent.
		Engine.Run(16.1f);
		Play.Send("MainMenu", "PlayButton");
		// 2.1 s covers the fade; afterwards only LevelsPanel may be active, and the AlphaPanel
		// overlay must be off again.
		Engine.Run(2.1f);
		Assert.True(Play.Shown("LevelsPanel"));
		Assert.False(Play.Shown("MainPanel"));
		Assert.False(Play.Shown("AlphaPanel"));
		Play.Send("MainMenu", "BackToMM");
		Engine.Run(2.1f);
		Assert.True(Play.Shown("MainPanel"));
		Assert.False(Play.Shown("LevelsPanel"));
		// The printed line is captured so the exact open-URL text for Rate can be matched.
		Assert.Contains("Open URL https://play.google.com/store/apps/details?id=com.example.game", Play.Log(() => Play.Send("MainMenu", "Rate")));
		Play.Send("MainMenu", "LoadLevel", 2);
		// LoadLevel with 2 waits about a second: at 0.9 s the menu, level 0, is still loaded, and
		// by 1.1 s level 2 is.
		Engine.Run(0.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Part_setup_places_the_player_and_types_the_objective()
	{
		// Part(1, 3) loads map 1 with CurrentSceneOne at 3 and runs one step, so the part's setup
		// has already run when the asserts start.
		Play.Part(1, 3);
		var gm = Play.Manager;
		// Map 1 part 3 expects two enemies and an alert that fails the part; map 2 part 2, loaded
		// below, expects three.
		Assert.Equal(2, gm.EnemiesLeft);
		Assert.True(gm.alertLevelFailed);
		Assert.Equal(new Vector3(-72.4f, -13.74f, -93.34f), gm.player.transform.position);
		Assert.Equal(50.586, gm.player.transform.eulerAngles.y, 2);
		Assert.Equal("boxing", Play.Get<Animator>("Prison01").state);
		var text = Play.Get<Text>("ObjectiveText");
		// After the single setup step only the first character of the objective has been typed.
		Assert.Equal("T", text.text);
		string story = Play.Get<AutoType>("ObjectiveText").story;
		// The run time assumes one character every 0.06 s, so 0.06 times the story length must
		// finish the whole text.
		Engine.Run(0.06f * story.Length);
		Assert.Equal(story, text.text);
		Play.Part(2, 3);
		Assert.Equal(3, Play.Manager.EnemiesLeft);
	}

	[Fact]
	public void HUD_opens_after_the_intro_starts_the_part_and_follows_scope_and_ammo()
	{
		Play.Part(1, 1);
		Assert.True(Play.Shown("Part1"));
		Assert.False(Play.Shown("Part2"));
		// The start button appears between 11.9 and 12.1 s after the first step.
		Engine.Run(11.9f);
		Assert.False(Play.Shown("StartButton"));
		Engine.Run(0.2f);
		Assert.True(Play.Shown("StartButton"));
		// StartGame hides the fade, the scope camera UI and cam2, shows the in-game HUD and sets
		// Prison02 roaming.
		Play.Send("UIController", "StartGame");
		Assert.False(Play.Shown("Fade"));
		Assert.False(Play.Shown("ShowCamUI"));
		Assert.False(Play.Shown("cam2"));
		Assert.True(Play.Shown("InGameUI"));
		Assert.True(Play.Get<Enemy>("Prison02").isRoam);
		Play.Send("UIController", "ScopeToggle");
		Assert.True(Play.Shown("ScopeZoomSlider"));
		// A slider value of 3.7 must give zoom step 3 once a 0.02 s frame has run, and one Fire
		// must leave the ammo text at 4/15.
		Play.Get<Slider>("ScopeZoomSlider").value = 3.7f;
		Play.Send("UIController", "Fire");
		Play.Send("GameManager", "ScopeZoomPlay");
		Play.Send("UIController", "EnemyAlertedShow");
		Engine.Run(0.02f);
		Assert.Equal(3, Play.Get<GunHanddle>("Player").zoomStep);
		Assert.Equal("4/15", Play.Get<Text>("AmmoText").text);
		Assert.True(Play.Get<AudioSource>("ScopeZoom").isPlaying);
		Assert.True(Play.Shown("EnemyAlertedText"));
		Play.Send("UIController", "ScopeToggle");
		Assert.False(Play.Shown("ScopeZoomSlider"));
	}

	[Fact]
	public void Enemy_attack_hits_every_4s_until_the_player_dies()
	{
		// Part 12 starts with enemies firing: gunshots play at once, and within 2.1 s the bar
		// falls to between 0.9 and 0.95 and a PainFade clone exists.
		Play.Part(1, 12);
		Play.Send("UIController", "StartGame");
		Assert.True(Play.Get<AudioSource>("GunShots").isPlaying);
		var health = Play.Get<Image>("HealthBar");
		Engine.Run(2.1f);
		Assert.InRange(health.fillAmount, 0.9f, 0.95f);
		Assert.NotNull(Play.Obj("PainFade(Clone)"));
		// Setting the bar to 0.04 isolates the timing. It is unchanged at 2.1 + 3.8 = 5.9 s and
		// empty by 6.1 s, so hits land about 4 s apart. Each hit removes at least 0.04, and
		// fillAmount clamps at 0.
		health.fillAmount = 0.04f;
		Engine.Run(3.8f);
		Assert.Equal(0.04f, health.fillAmount);
		Engine.Run(0.2f);
		Assert.Equal(0, health.fillAmount);
		Assert.True(Play.Get<AudioSource>("PlayerDie").isPlaying);
		// Two more seconds after death bring up the LevelFailed panel.
		Engine.Run(2f);
		Assert.True(Play.Shown("LevelFailed"));
	}

	[Fact]
	public void Part_complete_shows_its_panel_2s_later_stops_time_and_saves_progress()
	{
		// Loads map 1 without an extra step at part 3, with the saved maximum also 3, so
		// completing it must raise the maximum to 4.
		Play.Load(1, ("CurrentSceneOne", 3), ("MaxSceneOne", 3));
		Play.Send("UIController", "StartGame");
		// LevelComplete is started by name; its panel and the LevelSuccess ad request come between
		// 1.9 and 2.1 s.
		Play.Manager.StartCoroutine("LevelComplete");
		Engine.Run(1.9f);
		Assert.False(Play.Shown("LevelComplete"));
		Assert.Contains("Interstitial ad asked for: LevelSuccess", Play.Log(() => Engine.Run(0.2f)));
		Assert.True(Play.Shown("LevelComplete"));
		Assert.False(Play.Shown("InGameUI"));
		// Completion stops time and leaves the scope unzoomed.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(4, PlayerPrefs.GetInt("MaxSceneOne"));
		Assert.False(Play.Get<GunHanddle>("Player").zoomed);
		// The scope is toggled on before ShowLevelFailed, which must print no ad request, show its
		// panel and leave the scope unzoomed with the slider hidden.
		Play.Send("UIController", "ScopeToggle");
		Assert.DoesNotContain("Interstitial", Play.Log(() => Play.UI.ShowLevelFailed()));
		Assert.True(Play.Shown("LevelFailed"));
		Assert.False(Play.Get<GunHanddle>("Player").zoomed || Play.Obj("ScopeZoomSlider").activeSelf);
	}

	[Fact]
	public void Pause_resume_restart_next_part_and_back_to_menu()
	{
		Play.Part(1, 4);
		// PauseGame asks for an ad and zeroes the time scale; ResumeGame sets it back to 1.
		Assert.Contains("Interstitial ad asked for: Pause", Play.Log(() => Play.Send("UIController", "PauseGame")));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shown("PauseUI"));
		Play.Send("UIController", "ResumeGame");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shown("PauseUI"));
		// Restart must reload the scene: the UIController found afterwards is a new object, yet it
		// still has part 4.
		var before = Play.UI;
		Play.Send("UIController", "Restart");
		Engine.Run(0.02f);
		Assert.NotSame(before, Play.UI);
		Assert.Equal(4, Play.UI.currentScenePart);
		// LoadNextLevel from part 4 saves 5 as the current part and shows Part5; BackToMM then
		// loads level 0.
		Play.Send("UIController", "LoadNextLevel");
		Engine.Run(0.02f);
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentSceneOne"));
		Assert.True(Play.Shown("Part5"));
		Play.Send("UIController", "BackToMM");
		Engine.Run(0.02f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Dropped_weight_shows_the_cutscene_and_each_enemy_it_hits_counts_once()
	{
		ObjectCollision.failedtrue = true;
		Play.Part(1, 6);
		Play.Send("UIController", "StartGame");
		// ActivateFall drops the weight. It shows the cutscene camera, turns off the torus and the
		// knot's sphere collider, hides the HUD, and makes the weight's rigidbody non-kinematic.
		Play.Send("Knot", "ActivateFall");
		Assert.True(Play.Shown("CutsceneCamera"));
		Assert.False(Play.Shown("Torus"));
		Assert.False(Play.Get<SphereCollider>("Knot").enabled);
		Assert.False(Play.Shown("InGameUI"));
		Assert.False(Play.Get<Rigidbody>("Weight").isKinematic);
		// Prison01_Body is hit twice so the count shows that a repeated hit on one enemy is not
		// counted again.
		foreach (var body in new[] { "Prison01_Body", "Prison01_Body", "Prison04_Body" })
			Play.Send("Weight", "OnCollisionEnter", new Collision(Play.Obj(body)));
		Assert.Equal(0, Play.Manager.EnemiesLeft);
		Assert.True(Play.Get<RagdollHelper>("Prison01").ragdolled);
		Assert.False(Play.Get<CharacterController>("Prison01").enabled);
		Assert.Equal(0, Play.Get<Enemy>("Prison04").Speed);
		// The cutscene ends and the HUD returns within 2.1 s. The ragdolled Prison01 is gone and
		// the part complete by about 3.1 s.
		Engine.Run(2.1f);
		Assert.False(Play.Shown("CutsceneCamera"));
		Assert.True(Play.Shown("InGameUI"));
		Assert.NotNull(Play.Obj("Prison01"));
		Engine.Run(1f);
		Assert.Null(Play.Obj("Prison01"));
		Assert.True(Play.Shown("LevelComplete"));
	}

	[Fact]
	public void Vehicles_escape_and_the_van_brings_police_or_the_ending()
	{
		Play.Part(1, 6);
		var car = Play.Obj("Car");
		// The car entering EscapeTrigger gets speed 5 and the trigger is destroyed. One second
		// later the car's z must be between 4.9 and 5.1.
		Play.Hit("EscapeTrigger", "OnTriggerEnter", "Car");
		Assert.Equal(5, car.GetComponent<CarMove>().speed);
		Assert.Null(Play.Obj("EscapeTrigger"));
		Engine.Run(1f);
		Assert.InRange(car.transform.position.z, 4.9f, 5.1f);
		// The car reaching the van turns off its guidance, and within 2.1 s the police van and the
		// criminal show.
		Play.Hit("Van", "OnTriggerEnter", "Car");
		Assert.False(car.GetComponent<guidance>().enabled);
		Engine.Run(2.1f);
		Assert.True(Play.Shown("VanPolice") && Play.Shown("Criminal"));
		Play.Send("UIController", "StartGame");
		// stabpolice reaching the van switches to the ending camera, hides the HUD and the player,
		// and plays stabgeneric. It also stops the police guidance. DeathB and blood follow within
		// 1.1 s.
		Play.Hit("Van", "OnTriggerEnter", "stabpolice");
		Assert.True(Play.Shown("EndingCamera"));
		Assert.False(Play.Shown("InGameUI") || Play.Shown("Player"));
		Assert.Equal("stabgeneric", Play.Get<Animator>("stabpolice").state);
		Assert.False(Play.Get<guidance>("Police").enabled);
		Engine.Run(1.1f);
		Assert.Equal("DeathB", Play.Get<Animator>("Police").state);
		Assert.True(Play.Shown("Blood"));
		// failed must print only between 1.1 + 2.8 = 3.9 and 4.1 s after the stab.
		Assert.DoesNotContain("failed", Play.Log(() => Engine.Run(2.8f)));
		Assert.Contains("failed", Play.Log(() => Engine.Run(0.2f)));
	}

	[Fact]
	public void Waypoint_walkers_loop_or_stop_at_the_next_waypoint()
	{
		Play.Part(1, 6);
		// With isrun cleared, Prison04 is expected to stop at its next waypoint while stabpolice
		// keeps looping.
		Play.Get<guidance>("Prison04").isrun = false;
		Play.Send("UIController", "StartGame");
		var looping = Play.Get<guidance>("stabpolice");
		var runner = Play.Get<guidance>("Prison04");
		Engine.Run(5f);
		Assert.Equal(1, looping.currentWaypoint);
		Assert.Equal(1, runner.currentWaypoint);
		Assert.False(runner.isRoam);
		Assert.Equal("run", Play.Get<Animator>("Prison04").state);
		var stop = runner.transform.position;
		// 4.8 s later stabpolice has wrapped to waypoint 0, while Prison04's position is unchanged
		// from the 5 s mark, compared exactly.
		Engine.Run(4.8f);
		Assert.Equal(0, looping.currentWaypoint);
		Assert.Equal(stop, runner.transform.position);
	}

	[Fact]
	public void Drive_prompt_shows_inside_a_Mobile_trigger()
	{
		Play.Part(1, 1);
		Play.Send("UIController", "StartGame");
		// Only the MobileZone trigger shows the drive prompt: leaving it hides the prompt, and an
		// Escape trigger does not show it.
		Play.Hit("Player", "OnTriggerEnter", "MobileZone");
		Assert.True(Play.Shown("DriveMobUI"));
		Play.Hit("Player", "OnTriggerExit", "MobileZone");
		Assert.False(Play.Shown("DriveMobUI"));
		Play.Hit("Player", "OnTriggerEnter", "Escape");
		Assert.False(Play.Shown("DriveMobUI"));
	}

	[Fact]
	public void Snowmobile_gets_one_push_per_key_press()
	{
		Play.Part(1, 1);
		var body = Play.Get<Rigidbody>("SnowMobile");
		// One press of w and 0.1 s of frames leave z velocity at 0.4, so the push comes once per
		// press rather than every frame.
		Engine.PressKey("w");
		Engine.Run(0.1f);
		Assert.Equal(0.4, body.velocity.z, 3);
		// a and then s add minus 0.4 on x and cancel the z push; d then cancels the x push,
		// leaving the body still.
		Engine.PressKey("a");
		Engine.Run(0.02f);
		Engine.PressKey("s");
		Engine.Run(0.02f);
		Assert.Equal(-0.4, body.velocity.x, 3);
		Assert.Equal(0, body.velocity.z, 3);
		Engine.PressKey("d");
		Engine.Run(0.02f);
		Assert.Equal(0, body.velocity.magnitude, 3);
	}

	[Fact]
	public void Props_move_spin_swing_change_colour_and_go()
	{
		Play.Part(1, 3);
		// A yaw of 12 and then, 0.2 s later, 6 shows the camera swinging back; angles are compared
		// to one decimal.
		Engine.Run(0.38f);
		Assert.Equal(12, Play.Obj("DemoCamera").transform.eulerAngles.y, 1);
		Engine.Run(0.2f);
		Assert.Equal(6, Play.Obj("DemoCamera").transform.eulerAngles.y, 1);
		// By about one second the helicopter is at z minus 90, the blades and flare have turned 90
		// degrees and the radar 100.
		Engine.Run(0.4f);
		Assert.Equal(-90, Play.Obj("Helicopter").transform.position.z, 1);
		Assert.Equal(90, Play.Obj("Blades").transform.eulerAngles.y, 1);
		Assert.Equal(100, Play.Obj("Radar").transform.eulerAngles.y, 1);
		Assert.Equal(90, Play.Obj("Flare").transform.eulerAngles.y, 1);
		// Half a second more puts the beacon colour halfway, 0.5 on both r and g.
		Engine.Run(0.5f);
		var colour = Play.Get<Renderer>("Beacon").material.color;
		Assert.Equal(0.5, colour.r, 2);
		Assert.Equal(0.5, colour.g, 2);
		// About 2.6 s in, the view has moved from LevelCam to cam2 and SniperHealth is hidden in
		// this part. The smoke exists until some point before 5.2 s.
		Engine.Run(1.1f);
		Assert.False(Play.Shown("LevelCam"));
		Assert.True(Play.Shown("cam2"));
		Assert.False(Play.Shown("SniperHealth"));
		Assert.NotNull(Play.Obj("Smoke"));
		Engine.Run(2.6f);
		Assert.Null(Play.Obj("Smoke"));
	}

	[Fact]
	public void End_cutscene_switches_the_end_objects_after_its_time()
	{
		Play.Part(1, 1);
		// The cutscene's own timeScale field is set before any frame runs and must end up in
		// Time.timeScale.
		Play.Get<EndCutscene>("EndCutscene").timeScale = 0.5f;
		Assert.False(Play.Shown("CutsceneTitle"));
		// TheEnd appears between 9.9 and 10.1 s, replacing the cutscene view.
		Engine.Run(9.9f);
		Assert.False(Play.Shown("TheEnd"));
		Engine.Run(0.2f);
		Assert.True(Play.Shown("TheEnd"));
		Assert.False(Play.Shown("CutsceneView"));
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void Ending_sequence_shows_the_ending_and_completes_the_part()
	{
		Play.Part(1, 14);
		Play.Send("UIController", "StartGame");
		// The Ending object appears between 2.9 and 3.1 s with the prisoner walking and its Enemy
		// on, and the part completes 2 s later.
		Play.Send("GameManager", "endingShaska");
		Engine.Run(2.9f);
		Assert.False(Play.Shown("Ending"));
		Engine.Run(0.2f);
		Assert.True(Play.Shown("Ending"));
		Assert.Equal("Walk", Play.Get<Animator>("Prisoner").state);
		Assert.True(Play.Get<Enemy>("Prisoner").enabled);
		Assert.False(Play.Shown("InGameUI") || Play.Shown("Player"));
		Engine.Run(2f);
		Assert.True(Play.Shown("LevelComplete"));
	}

	[Fact]
	public void Inventory_examples_equip_listed_and_random_items()
	{
		// Setup runs inside Log so the message printed for item ID 99 during equipping can be
		// checked.
		string log = Play.Log(() => Play.Part(1, 1));
		var equipment = Play.Get<InvEquipment>("Hero");
		// The equipped values must come out as Sword then Helmet, with a weapon level of 1 to 10,
		// and no EquipItems component may remain.
		Assert.Equal(new[] { "Sword", "Helmet" }, equipment.equipped.Values.Select(i => i.baseItem.name));
		Assert.InRange(equipment.equipped[InvBaseItem.Slot.Weapon].itemLevel, 1, 10);
		Assert.Contains("Can't resolve the item ID of 99", log);
		Assert.Null(Play.Get<EquipItems>("Hero"));
		var before = equipment.equipped.Values.ToList();
		// A click must put at least one item in place that was not equipped before.
		Play.Send("RandomItemButton", "OnClick");
		Assert.Contains(equipment.equipped.Values, item => !before.Contains(item));
	}

	[Fact]
	public void Gizmos_draw_a_yellow_sphere_and_a_line_to_the_target()
	{
		Play.Part(1, 1);
		// Output is matched exactly as printed: colours in the Color stub's RGBA format with three
		// decimals, and positions in the Vector3 format with two.
		string log = Play.Log(() => Play.Send("Gizmo", "OnDrawGizmos"));
		Assert.Contains("Gizmo sphere RGBA(1.000, 0.920, 0.016, 1.000) at (0.00, 0.00, 0.00) radius 0.5", log);
		Assert.Contains("Gizmo line RGBA(1.000, 0.920, 0.016, 1.000) from (0.00, 0.00, 0.00) to (0.00, 0.00, 5.00)", log);
	}
}

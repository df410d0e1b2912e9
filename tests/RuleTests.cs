/*
 * Checks the branches and thresholds the jobs rest on. Covered are menu unlocking from the saved
 * count, per-part setup differences and how completing or moving on changes the saved parts. It
 * also covers when the pain overlay, the weight, the van, escapes, props and the end cutscene act.
 * Theory rows give a map, a part and saved values, then check the resulting prefs or loaded level.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void Menu_unlocks_exactly_the_saved_number_of_level_buttons_and_clears_the_overlay()
	{
		// With one level unlocked only Level1Button is interactable, and after the 16.1 s splash
		// the AlphaPanel overlay alpha must be 0.
		Play.Load(0, ("LevelsUnlocked", 1));
		Engine.Run(16.1f);
		Assert.True(Play.Get<Button>("Level1Button").interactable);
		Assert.False(Play.Get<Button>("Level2Button").interactable);
		Assert.Equal(0, Play.Get<CanvasRenderer>("AlphaPanel").GetAlpha());
	}

	[Fact]
	public void Part_setup_branches_set_rounds_gate_and_enemy_AI()
	{
		Play.Part(1, 1);
		// Clip sizes by part: 15 in map 1 part 1, 10 in part 9 and 6 in map 2 part 4. Part 9 also
		// turns off Prison03's AI and leaves it firing.
		Assert.False(Play.Manager.alertLevelFailed);
		Assert.Equal(15, Play.Get<Gun>("M24_Gun").Clip);
		Play.Part(1, 9);
		Assert.Equal(10, Play.Get<Gun>("M24_Gun").Clip);
		Assert.False(Play.Get<Enemy>("Prison03").enabled);
		Assert.Equal("Fire", Play.Get<Animator>("Prison03").state);
		Assert.Equal(175.5326, Play.Obj("Player").transform.eulerAngles.y, 2);
		// Part 11 enables the gate animator; part 14 hides the gate.
		Play.Part(1, 11);
		Assert.True(Play.Get<Animator>("Gate").enabled);
		Play.Part(1, 14);
		Assert.False(Play.Shown("Gate"));
		Play.Part(2, 4);
		Assert.False(Play.Manager.alertLevelFailed);
		Assert.Equal(6, Play.Get<Gun>("M24_Gun").Clip);
		Assert.False(Play.Get<Enemy>("Prison01").enabled);
		Assert.Equal(112.6, Play.Obj("Prison01").transform.eulerAngles.y, 1);
	}

	/// <summary>
	/// Row 1,3,3 raises the maximum to 4 because the part played is the saved maximum. Row 1,2,4
	/// replays an earlier part and keeps it. Rows at part 20 of map 1 and part 5 of map 2 keep it
	/// too.
	/// </summary>
	[Theory]
	[InlineData(1, 3, 3, 4)]
	[InlineData(1, 2, 4, 4)]
	[InlineData(1, 20, 20, 20)]
	[InlineData(2, 3, 3, 4)]
	[InlineData(2, 5, 5, 5)]
	public void Completing_raises_the_saved_maximum_only_from_the_furthest_part_and_not_after_the_last(int map, int part, int max, int saved)
	{
		string key = map == 1 ? "MaxSceneOne" : "MaxSceneTwo";
		Play.Load(map, (key, max));
		// ShowLevelComplete is called directly, so only the saving rule is exercised, not the 2 s
		// delay.
		Play.UI.currentScenePart = part;
		Play.UI.ShowLevelComplete();
		Assert.Equal(saved, PlayerPrefs.GetInt(key));
	}

	/// <summary>
	/// After map 1 part 15 the menu loads and map 2's part goes from 3 to 1. In map 2, part 3
	/// reloads level 2 at part 4, while part 4 returns to the menu and leaves the part at 4.
	/// </summary>
	[Theory]
	[InlineData(1, 15, 0, 1)]
	[InlineData(2, 3, 2, 4)]
	[InlineData(2, 4, 0, 4)]
	public void Next_level_goes_on_in_the_map_or_back_to_the_menu_after_its_last_part(int map, int part, int scene, int cityPart)
	{
		// CurrentSceneTwo is preset to 3 for map 1 so that its change to 1 is visible.
		Play.Load(map, ("CurrentSceneTwo", map == 1 ? 3 : part), ("CurrentSceneOne", part));
		Play.Send("UIController", "LoadNextLevel");
		Engine.Run(0.02f);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(cityPart, PlayerPrefs.GetInt("CurrentSceneTwo"));
	}

	[Fact]
	public void Attacks_outside_parts_12_and_15_bring_no_pain_overlay()
	{
		// Part 5 still takes damage within 2.1 s but spawns no PainFade clone.
		Play.Part(1, 5);
		Play.Send("UIController", "StartGame");
		Engine.Run(2.1f);
		Assert.True(Play.Get<Image>("HealthBar").fillAmount < 1);
		Assert.Null(Play.Obj("PainFade(Clone)"));
	}

	[Fact]
	public void Weight_completes_only_with_no_enemy_left_and_after_a_failure_finishes_the_body()
	{
		// Three hits in part 8 leave one enemy, so no completion follows within 3.1 s.
		Play.Part(1, 8);
		foreach (var body in new[] { "Prison01_Body", "Prison02_Body", "Prison03_Body" })
			Play.Send("Weight", "OnCollisionEnter", new Collision(Play.Obj(body)));
		Engine.Run(3.1f);
		Assert.Equal(1, Play.Manager.EnemiesLeft);
		Assert.False(Play.Shown("LevelComplete"));

		// After a failure the two hit bodies are destroyed within 1.1 s. The part still does not
		// complete, and the cutscene camera stays on at 2.1 s.
		Play.Part(1, 3);
		Play.Send("UIController", "StartGame");
		Play.Manager.StartCoroutine("LevelFailed");
		Play.Send("Knot", "ActivateFall");
		Play.Send("Weight", "OnCollisionEnter", new Collision(Play.Obj("Prison01_Body")));
		Play.Send("Weight", "OnCollisionEnter", new Collision(Play.Obj("Prison02_Body")));
		Engine.Run(1.1f);
		Assert.Null(Play.Obj("Prison01"));
		Assert.Null(Play.Obj("Prison02"));
		Engine.Run(1f);
		Assert.True(Play.Shown("CutsceneCamera"));
		Assert.False(Play.Shown("LevelComplete"));
	}

	[Fact]
	public void Van_completes_once_only_when_almost_still_and_not_kinematic()
	{
		Play.Part(1, 1);
		// A speed of 2 does not stop the van, but 1.9 does. A second stay after it stopped must
		// not repeat the completion, so UIDisable prints once in the next 2.1 s.
		var van = Play.Get<Rigidbody>("Van");
		van.velocity = new Vector3(0, 0, 2);
		Play.Hit("Van", "OnTriggerStay", "Destination");
		Assert.False(van.isKinematic);
		van.velocity = new Vector3(0, 0, 1.9f);
		Play.Hit("Van", "OnTriggerStay", "Destination");
		Assert.True(van.isKinematic);
		Play.Hit("Van", "OnTriggerStay", "Destination");
		string log = Play.Log(() => Engine.Run(2.1f));
		Assert.True(Play.Shown("LevelComplete"));
		Assert.Single(Regex.Matches(log, "UIDisable"));
	}

	[Fact]
	public void A_car_at_the_escape_or_an_enemy_at_the_fail_zone_fails_the_part()
	{
		// A car touching Destination does not fail the part; touching Escape does.
		Play.Part(1, 11);
		Assert.DoesNotContain("failed", Play.Log(() => Play.Hit("Car", "OnTriggerEnter", "Destination")));
		Assert.Contains("failed", Play.Log(() => Play.Hit("Car", "OnTriggerEnter", "Escape")));

		Play.Part(1, 11);
		// Before StartGame a hit from Prison01 changes nothing. After it, Prison01_Body switches
		// to the ending camera, and failed prints between 2.9 and 3.1 s.
		Play.Hit("FailZone", "OnTriggerEnter", "Prison01");
		Assert.False(Play.Shown("EndingCamera"));
		Play.Send("UIController", "StartGame");
		Play.Hit("FailZone", "OnTriggerEnter", "Prison01_Body");
		Assert.True(Play.Shown("EndingCamera"));
		Assert.False(Play.Shown("InGameUI") || Play.Shown("Player"));
		Assert.DoesNotContain("failed", Play.Log(() => Engine.Run(2.9f)));
		Assert.Contains("failed", Play.Log(() => Engine.Run(0.2f)));
	}

	[Fact]
	public void Props_depend_on_the_part_played()
	{
		// In part 15 SniperHealth shows, and after 1 s the blades have not turned, unlike part 3.
		Play.Part(1, 15);
		Engine.Run(1f);
		Assert.True(Play.Shown("SniperHealth"));
		Assert.Equal(0, Play.Obj("Blades").transform.eulerAngles.y);
	}

	[Fact]
	public void Clicking_the_end_cutscene_ends_it_at_once_and_stops_its_timer()
	{
		Play.Part(1, 1);
		// Clicked ends the cutscene at once. The view is switched back on and must stay on past
		// the 10 s mark, so the timer no longer acts.
		Play.Send("EndCutscene", "Clicked");
		Assert.True(Play.Shown("TheEnd"));
		Assert.False(Play.Shown("CutsceneView"));
		Play.Obj("CutsceneView").SetActive(true);
		Engine.Run(10.1f);
		Assert.True(Play.Shown("CutsceneView"));
	}
}

/*
 * Drives whole play-throughs with text commands and checks the lines that the stub engine prints.
 * The constructor points console output at a StringWriter, empties PlayerPrefs and boots the
 * splash scene. Go runs commands through Program.Do and returns only the text they added; Fight
 * reboots and clicks through the menus into a chosen mode and level. Timings in the checks follow
 * from wait running 30 frames a second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one after another: the engine is static.
public class GameTests {
	/// <summary>
	/// Grows through every Go call of a test; Go returns only the part after its starting length.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Boot();
	}

	// The game starts afresh, as after a slowed end of level.
	void Boot() {
		// Time.timeScale is static and earlier tests leave it at 0.008 or 0.0008; without this, a
		// frame would advance time by only 0.008 / 30 s.
		Time.timeScale = 1;
		Program.Boot();
	}

	// Runs the commands and returns what they printed.
	string Go(params string[] commands) {
		int start = output.GetStringBuilder().Length;
		foreach (var c in commands)
			Program.Do(c);
		return output.ToString().Substring(start);
	}

	string Fight(int mod, int level) {
		Boot();
		// 3.2 s is 96 frames, enough to pass the splash; the final 3 frames let the GamePlay scene
		// start its behaviours.
		return Go("wait 3.2", "click Play", "click Mod" + mod, "click Level" + level, "wait 0.1");
	}

	/// <summary>
	/// Only active enemies count, which leaves out the prefabs under the hidden Prefabs object.
	/// </summary>
	EnemyScript[] Enemies() => Engine.All<EnemyScript>().Where(e => e.gameObject.activeInHierarchy).ToArray();

	[Fact]
	public void SplashLoadsTheMainMenuAfterThreeSeconds() {
		// 2.9 s is too early and 2.9 + 0.3 s is late enough, which brackets the three-second
		// splash.
		Assert.DoesNotContain("scene MainMenu", Go("wait 2.9"));
		Assert.Contains("scene MainMenu", Go("wait 0.3"));
	}

	[Fact]
	public void MainMenuButtonsAndEscape() {
		var s = Go("wait 3.2");
		Assert.Contains("Loading hidden", s);
		Assert.Contains("Player plays Kick", Go("wait 2"));
		Assert.Contains("open https://example.com/rate", Go("click RateUs"));
		Assert.Contains("open https://example.com/more", Go("click MoreGames"));
		Assert.Contains("quit", Go("key Escape"));
		s = Go("click Play");
		Assert.Contains("ad: Chartboost more apps", s);
		Assert.Contains("Loading shown", s);
		Assert.Contains("scene ModSelection", s);
	}

	[Fact]
	public void ModeChoiceSavesTheModeAndBackShowsAVideo() {
		var s = Go("wait 3.2", "click Play", "click Back");
		Assert.Contains("ad: Unity Ads video", s);
		// Removing carriage returns lets the check pass where Console.WriteLine ends lines with
		// \r\n.
		Assert.EndsWith("scene MainMenu\n", s.Replace("\r", ""));
		s = Go("click Play", "click Mod2");
		// Mod buttons pass a zero-based index, so Mod2 saves 1.
		Assert.Contains("saved Mod = 1", s);
		Assert.Contains("scene LevelSelection", s);
	}

	[Fact]
	public void LevelChoiceOpensLevelsUpToTheSavedProgress() {
		// With a saved value of 2, the checks expect Lock3 to be hidden but Lock4 not, and a click
		// on Level4 to change no scene.
		PlayerPrefs.SetInt("Level2", 2);
		Assert.Contains("scene ModSelection", Go("wait 3.2", "click Play", "click Mod2", "click Back"));
		var s = Go("click Mod2", "wait 0.1");
		Assert.Contains("Mod2 shown", s);
		Assert.Contains("Lock3 hidden", s);
		Assert.DoesNotContain("Lock4 hidden", s);
		Assert.DoesNotContain("scene", Go("click Level4"));
		s = Go("click Level3");
		// Level indices are zero-based, so Level3 saves 2.
		Assert.Contains("saved CLevel = 2", s);
		Assert.Contains("ad: Chartboost interstitial", s);
		Assert.Contains("scene GamePlay", s);
	}

	[Fact]
	public void FightStartsWithTheModesEnvironmentAndTheChosenLevel() {
		PlayerPrefs.SetInt("Level3", 1);
		var s = Fight(3, 2);
		Assert.Contains("Env3 shown", s);
		Assert.Contains("Level2 shown", s);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EnemiesArriveFromAlternatingSidesAndAttackAboutOnceASecond() {
		PlayerPrefs.SetInt("Level1", 1);
		// Level2 sends three enemies, at 0, 5 and 10 s; they walk 6 units at 3 a second and stop 2
		// short of the player, at x = -2 or 2.
		var s = Fight(1, 2) + Go("wait 3");
		Assert.Contains("LeftMove shown", s);
		Assert.DoesNotContain("RightMove shown", s);
		Assert.Equal(-2, Enemies()[0].transform.position.x, 3);
		Assert.Contains("sound HitSound", s);
		float health = GamePlay.instence.Health;
		Assert.Contains("HealthSlider " + health, s);
		Assert.Contains("RightMove shown", Go("wait 3"));
		// Over 3 seconds, an attack about once a second costs between 10 and 20 health.
		Assert.InRange(health - GamePlay.instence.Health, 10, 20);
		Go("wait 6");
		// Sides alternate, so after 12 s the three enemies stand at -2, 2 and -2.
		Assert.Equal(new[] { -2f, 2, -2 }, Enemies().Select(e => (float)Math.Round(e.transform.position.x, 3)));
	}

	[Fact]
	public void FiveHitsKillAnEnemy() {
		Fight(1, 1);
		// By 2.5 s the first enemy has arrived and the second, due at 5 s, has not, so Single
		// finds exactly one.
		Go("wait 2.5");
		var enemy = Enemies().Single();
		Assert.Contains("Player plays Punch\nsound HitSound\ncreated Hit", Go("click Punch", "wait 1"));
		// Each hit takes 5, so four hits bring 20 to 0; the one-second waits let each clip end, so
		// the next attack shows its limb again and starts a new contact.
		Go("click Kick", "wait 1", "click Kick2", "wait 1", "click Punch", "wait 1");
		Assert.Equal(0, enemy.Health);
		Assert.Equal(0, GamePlay.instence.TempKills);
		var s = Go("click Punch");
		Assert.Contains("plays Death", s);
		Assert.Contains("sound DieSound", s);
		Assert.Equal(1, GamePlay.instence.TempKills);
		// 1.8 s is too early and 2.1 s is late enough, which brackets a removal about two seconds
		// after death.
		Assert.DoesNotContain("removed Enemy", Go("wait 1.8"));
		Assert.Contains("removed Enemy", Go("wait 0.3"));
	}

	[Fact]
	public void AttacksHitOnlyTheSideThePlayerFaces() {
		Fight(1, 1);
		// At 7.5 s the second enemy, spawned at 5 s, has reached x = 2; All keeps creation order,
		// so index 0 is the left enemy.
		Go("wait 7.5");
		var (left, right) = (Enemies()[0], Enemies()[1]);
		Go("click Punch", "wait 1");
		// The player starts facing -x, so the punch reaches only the left enemy; each Move turns
		// it to the other side.
		Assert.Equal((15, 20), (left.Health, right.Health));
		Go("click Move", "click Punch", "wait 1");
		Assert.Equal((15, 15), (left.Health, right.Health));
		Go("click Move", "click Punch", "wait 1");
		Assert.Equal((10, 15), (left.Health, right.Health));
	}

	[Fact]
	public void NoAttackStartsWhileOnePlaysOrAtZeroHealth() {
		Fight(1, 1);
		Go("click Kick");
		Assert.DoesNotContain("plays Punch", Go("click Punch"));
		Go("wait 1");
		GamePlay.instence.Health = 0;
		Assert.DoesNotContain("Player plays", Go("click Kick2"));
	}

	[Fact]
	public void LevelCompleteSavesProgressForTheHighestOpenLevelUpToSix() {
		Fight(1, 1);
		// Two kills meet Level1's target of 2; the panel appears between 1.8 and 2.1 s later, with
		// time slowed to 0.008.
		GamePlay.instence.TempKills = 2;
		Assert.DoesNotContain("LevelComplete shown", Go("wait 1.8"));
		var s = Go("wait 0.3");
		Assert.Contains("LevelComplete shown", s);
		Assert.Contains("ad: Chartboost interstitial", s);
		Assert.Contains("saved Level1 = 1", s);
		Assert.Equal(0.008f, Time.timeScale);

		// Progress already at 2 is not lowered by finishing the first level again.
		PlayerPrefs.SetInt("Level2", 2);
		Fight(2, 1);
		GamePlay.instence.TempKills = 2;
		Assert.DoesNotContain("saved Level2", Go("wait 2.1"));

		// At 6 no further progress is saved, even after Level7.
		PlayerPrefs.SetInt("Level3", 6);
		Fight(3, 7);
		GamePlay.instence.TempKills = 8;
		Assert.DoesNotContain("saved Level3", Go("wait 2.1"));
	}

	[Fact]
	public void LevelFailsAtZeroHealthAndEnemiesStopHitting() {
		Fight(1, 1);
		GamePlay.instence.Health = 5;
		var s = Go("wait 3");
		Assert.Contains("sound DieSound", s);
		Assert.Contains("ad: Chartboost interstitial", s);
		Assert.Contains("LevelFail shown", s);
		Assert.Equal(0.008f, Time.timeScale);
		Time.timeScale = 1;
		Go("wait 3");
		// Health stays at 0 rather than going below, which shows the enemies stopped hitting.
		Assert.Equal(0, GamePlay.instence.Health);
	}

	[Fact]
	public void PauseResumeHomeNextAndRestart() {
		Fight(1, 1);
		Assert.Contains("PauseP shown", Go("click Pause"));
		// Pausing slows time to 0.0008 instead of stopping it.
		Assert.Equal(0.0008f, Time.timeScale);
		Assert.Contains("PauseP hidden", Go("click Resume"));
		Assert.Equal(1, Time.timeScale);
		var s = Go("click Pause", "click Restart");
		Assert.Contains("ad: Chartboost interstitial", s);
		Assert.Contains("scene GamePlay", s);
		s = Go("click Pause", "click Home", "wait 0.1");
		Assert.Contains("ad: Unity Ads video", s);
		Assert.Contains("scene MainMenu", s);
		Assert.Equal(1, Time.timeScale);

		Fight(1, 1);
		GamePlay.instence.TempKills = 2;
		s = Go("wait 2.1", "click Next", "wait 0.1");
		// Next from the first level saves the zero-based index 1 and shows Level2.
		Assert.Contains("saved CLevel = 1", s);
		Assert.Contains("Level2 shown", s);

		PlayerPrefs.SetInt("Level1", 6);
		Fight(1, 7);
		GamePlay.instence.TempKills = 8;
		s = Go("wait 2.1", "click Next", "wait 0.1");
		// From the last level, Next saves nothing and shows Level7 again.
		Assert.DoesNotContain("saved CLevel", s);
		Assert.Contains("Level7 shown", s);
	}
}

// The engine's part: builds the scenes that Unity would load, with the values set in the editor,
// and plays a player's input, one command a line: click NAME, key Escape, wait SECONDS.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code and feeds text commands to the stub engine; the tests call Boot and
/// Do directly.
/// </summary>
public static class Program {

	public static void Main() {
		Boot();
		// Ends at the end of input or once Application.Quit has set the quit flag, so key Escape
		// can end a run.
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
			Do(line);
	}

	public static void Boot() {
		// Array order is build order: Splash is scene 0 and GamePlay scene 4. A scene loaded by
		// name is found by its method name, so renaming a method changes which name loads it.
		SceneManager.scenes = new Action[] { Splash, MainMenu, ModSelection, LevelSelection, GamePlay };
		SceneManager.LoadScene(0);
		// LoadScene only marks the scene pending; the frame ends in SceneManager.Loading, which
		// runs Splash.
		Engine.Frame();
	}

	public static void Do(string line) {
		// The extra space guarantees a second word, so a bare "key" gives w[1] == "" instead of
		// throwing.
		var w = (line + " ").Split(' ');
		switch (w[0]) {
		case "click":
			// This frame first loads any scene the last command asked for and starts its
			// behaviours, so the button exists when it is looked up.
			Engine.Frame();
			// Active buttons sort first, because false orders before true, and OrderBy otherwise
			// keeps creation order; so among same-named buttons, such as Home or Level1, the one
			// shown is clicked.
			var b = Engine.All<Button>().OrderBy(x => !x.gameObject.activeInHierarchy).FirstOrDefault(x => x.name == w[1]);
			if (b)
				b.Click();
			else
				Console.WriteLine("no button " + w[1]);
			Engine.Frame();
			break;
		case "key":
			// An unknown key name makes Enum.Parse throw. The key counts for one frame only, since
			// Frame clears Input.down.
			Input.down.Add(Enum.Parse<KeyCode>(w[1]));
			Engine.Frame();
			break;
		case "wait":
			// Text that fails to parse leaves s at 0 and runs no frame; wait 3.2 runs 96 frames.
			float.TryParse(w[1], out var s);
			for (int i = Mathf.RoundToInt(s * 30); i > 0; i--)
				Engine.Frame();
			break;
		}
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		// Setting activeSelf directly, not through SetActive, hides an object without printing a
		// hidden line.
		var g = new GameObject(name) { activeSelf = active };
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	static Button Btn(GameObject parent, string name, Action click) {
		var b = Obj(name, parent).AddComponent<Button>();
		b.onClick = click;
		return b;
	}

	static void Splash() {
		Obj("Splash").AddComponent<Splash>();
		Obj("AdManager").AddComponent<AdManager>();
	}

	static void MainMenu() {
		var m = Obj("MainMenu").AddComponent<MainMenu>();
		m.Loading = Obj("Loading");
		m.NextSceenName = "ModSelection";
		m.RateUsLink = "https://example.com/rate";
		m.MoreGameLink = "https://example.com/more";
		Btn(null, "Play", m.PlayBtn);
		Btn(null, "RateUs", m.RateUs);
		Btn(null, "MoreGames", m.MoreGame);
		var p = Obj("Player");
		p.AddComponent<Animation>();
		var player = p.AddComponent<Player>();
		player.isMainMenu = true;
		player.attacks = new Animation[4];
	}

	static void ModSelection() {
		var m = Obj("ModSelection").AddComponent<ModSelection>();
		m.NextSceen = "LevelSelection";
		m.BackSceen = "MainMenu";
		for (int i = 0; i < 3; i++) {
			// Each pass gets its own copy, so the Mod2 button passes 1.
			int mod = i;
			Btn(null, "Mod" + (i + 1), () => m.ModBtn(mod));
		}
		Btn(null, "Back", m.BackBtn);
	}

	static void LevelSelection() {
		var l = Obj("LevelSelection").AddComponent<LevelSelection>();
		l.NextSceenName = "GamePlay";
		l.BackSceenName = "ModSelection";
		l.Loading = Obj("Loading");
		// Each hidden mode panel holds seven buttons named Level1 to Level7, and the click command
		// picks the one in the panel shown.
		var panels = new[] { l.Mod1 = Obj("Mod1", null, false), l.Mod2 = Obj("Mod2", null, false), l.Mod3 = Obj("Mod3", null, false) };
		var buttons = new[] { l.Mod1TotalLevels, l.Mod2TotalLevels, l.Mod3TotalLevels };
		var locks = new[] { l.Mod1TotalLevelsLock, l.Mod2TotalLevelsLock, l.Mod3TotalLevelsLock };
		for (int m = 0; m < 3; m++)
			for (int i = 0; i < 7; i++) {
				int level = i;
				buttons[m].Add(Btn(panels[m], "Level" + (i + 1), () => l.LevelBtn(level)));
				locks[m].Add(Obj("Lock" + (i + 1), panels[m]).AddComponent<Image>());
			}
		Btn(null, "Back", l.BackBtn);
	}

	static void GamePlay() {
		var g = Obj("GamePlay").AddComponent<GamePlay>();
		g.HitSound = Obj("HitSound").AddComponent<AudioSource>();
		g.DieSound = Obj("DieSound").AddComponent<AudioSource>();
		// Its children never run or collide, but Instantiate's copies get no parent, so clones are
		// active.
		var prefabs = Obj("Prefabs", null, false);
		g.Hit = new[] { Obj("Hit1", prefabs), Obj("Hit2", prefabs) };
		for (int i = 1; i <= 2; i++) {
			var e = Obj("Enemy" + i, prefabs);
			e.layer = LayerMask.NameToLayer("Projectile2");
			e.AddComponent<EnemyScript>();
			e.AddComponent<Animation>();
			e.AddComponent<Collider>();
			var agent = e.AddComponent<NavMeshAgent>();
			agent.speed = 3;
			// From LeftPos at x = -8, an enemy halts at -2 after 2 seconds, as the tests expect.
			agent.stoppingDistance = 2;
			Limb(e, "kicking").AddComponent<EnemyHit>();
			Limb(e, "punching").AddComponent<EnemyHit>();
			g.EnemyPrefabs.Add(e);
		}
		for (int i = 1; i <= 3; i++)
			g.EnvList.Add(Obj("Env" + i, null, false));
		for (int i = 1; i <= 7; i++) {
			var level = Obj("Level" + i, null, false);
			// Level i spawns i + 1 enemies and needs i + 1 kills: two for Level1, eight for
			// Level7.
			level.AddComponent<Timeline>().enemies = i + 1;
			g.Levels.Add(level);
			g.LevelsKills.Add(i + 1);
		}
		g.RightPos = Obj("RightPos");
		g.RightPos.transform.position = new Vector3(8, 0, 0);
		g.RightPos.transform.Rotate(new Vector3(0, -90, 0));
		g.LeftPos = Obj("LeftPos");
		g.LeftPos.transform.position = new Vector3(-8, 0, 0);
		g.LeftPos.transform.Rotate(new Vector3(0, 90, 0));
		g.RightMove = Obj("RightMove", null, false);
		g.LeftMove = Obj("LeftMove", null, false);
		g.PauseP = Obj("PauseP", null, false);
		g.LevelFail = Obj("LevelFail", null, false);
		g.LevelComplete = Obj("LevelComplete", null, false);
		foreach (var panel in new[] { g.PauseP, g.LevelFail, g.LevelComplete }) {
			Btn(panel, "Home", g.Home);
			Btn(panel, "Restart", g.Restart);
		}
		Btn(g.PauseP, "Resume", g.Resume);
		Btn(g.LevelComplete, "Next", g.Next);
		Btn(null, "Pause", g.PauseFn);
		Btn(null, "Punch", g.Punch);
		Btn(null, "Kick", g.Kick);
		Btn(null, "Kick2", g.Kick2);
		Btn(null, "Move", g.Move);
		g.HealthSlider = Obj("HealthSlider").AddComponent<Slider>();
		g.Health = 100;
		var p = Obj("Player");
		p.tag = "Player";
		p.layer = LayerMask.NameToLayer("Projectile1");
		// Turned -90, a limb at local z = 1.2 lands at x = -1.2, so attacks first reach the left.
		p.transform.Rotate(new Vector3(0, -90, 0));
		p.AddComponent<Animation>();
		p.AddComponent<Player>();
		p.AddComponent<Collider>();
		foreach (var name in new[] { "Punch", "Kick1", "Kick2" }) {
			var hit = Limb(p, name).AddComponent<PlayerHit>();
			hit.DamigAmount = 5;
			hit.Hit = g.Hit;
		}
	}

	// A limb in front of its body, active while the clip of its name plays.
	static GameObject Limb(GameObject body, string name) {
		// Hidden, it touches nothing until Animation shows the child whose name matches the clip.
		var limb = Obj(name, body, false);
		limb.transform.localPosition = new Vector3(0, 0, 1.2f);
		var c = limb.AddComponent<Collider>();
		c.isTrigger = true;
		// Against a body of radius 0.5, it touches when the centres are under 0.9 apart: a limb at
		// -1.2 and an enemy at -2 are 0.8 apart.
		c.radius = 0.4f;
		return limb;
	}
}

// A level's timeline: one enemy for each kill the level asks, some seconds apart.
public class Timeline : MonoBehaviour {
	public int enemies;

	/// <summary>
	/// Frame skips inactive behaviours, so this runs on the first frame the level is shown.
	/// </summary>
	void Start() {
		Next();
	}

	void Next() {
		GamePlay.instence.NextEnemy();
		// enemies = 2 spawns now and again 5 s of scaled time later; 0 or 1 spawns a single enemy.
		if (--enemies > 0)
			Invoke("Next", 5);
	}
}

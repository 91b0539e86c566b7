/*
 * Starts the game headless: registers the two scenes, loads the main menu and runs frames of 0.02
 * seconds, taking one input command a line from standard input (see README.md). With no input it
 * runs a few frames and prints the state line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Registration comes before the first LoadLevel, so the main menu's builder is mapped to scene
	/// 0 by the time it is loaded.
	/// </summary>
	public static void Main () {
		Scenes.Register();
		Engine.LoadLevel(Scenes.MainMenu);
		bool anyInput = false;
		string line;
		// The loop ends on end of input, on a quit request from the game, or when Run returns
		// false for "quit". A blank line still counts as input and so skips the fallback below.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			anyInput = true;
			if (!Run(line)) break;
		}
		// With no input at all, 10 frames of 0.02 s simulate 0.2 seconds of the main menu before
		// the state line is printed.
		if (!anyInput) {
			Frames(10);
			Console.WriteLine(State());
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under every system locale.
	/// </summary>
	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Carries out one input command; false for quit.</summary>
	public static bool Run (string line) {
		// Runs of spaces collapse, so "  frames   5" gives ["frames", "5"]. A blank line gives no
		// tokens and keeps the loop going.
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		switch (a[0]) {
			case "frames": Frames(int.Parse(a[1])); break;
			// Format is "touch x y phase [finger]". The phase name is case-insensitive and the
			// finger defaults to 0, so "touch 100 200 began" starts finger 0 at (100, 200).
			case "touch": Engine.Touch(a.Length > 4 ? int.Parse(a[4]) : 0, F(a[1]), F(a[2]), (TouchPhase)Enum.Parse(typeof(TouchPhase), a[3], true)); break;
			case "mouse":
				Engine.MousePosition = new Vector3(F(a[1]), F(a[2]), 0);
				// Only the word "down" presses; any other word releases. The button index defaults
				// to 0.
				Engine.MouseButton(a.Length > 4 ? int.Parse(a[4]) : 0, a[3] == "down");
				break;
			// The axis name may contain spaces: every token between the command and the last one
			// forms the name. For example, "axis Mouse X 0.5" sets Axes["Mouse X"] to 0.5.
			case "axis": Engine.Axes[string.Join(" ", a, 1, a.Length - 2)] = F(a[a.Length - 1]); break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
				// Key names are case-insensitive. The key is released only for "up"; a missing or
				// other third token holds it down.
				if (a.Length > 2 && a[2] == "up") Engine.Keys.Remove(key); else Engine.Keys.Add(key);
				break;
			case "send":
				GameObject target = GameObject.Find(a[1]);
				if (target == null) Console.WriteLine("no object " + a[1]);
				else target.SendMessage(a[2], a.Length > 3 ? a[3] : null);
				break;
			// Every value other than "handheld" sets Desktop.
			case "device": SystemInfo.deviceType = a[1] == "handheld" ? DeviceType.Handheld : DeviceType.Desktop; break;
			case "screen": Screen.width = int.Parse(a[1]); Screen.height = int.Parse(a[2]); break;
			case "state": Console.WriteLine(State()); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + a[0]); break;
		}
		return true;
	}

	static void Frames (int count) {
		// Frames stop early once the game asks to quit, so a later command can't step a quitting
		// game. Each step is 0.02 s.
		for (int i = 0; i < count && !Engine.QuitRequested; i++) {
			Engine.Step(0.02f);
		}
	}

	/// <summary>One line: level, game state, player, health, armor, weapon and ammo, enemies, scores.</summary>
	public static string State () {
		GameObject player = GameObject.FindWithTag("Player");
		PlayerHealth health = PlayerHealth.Instance;
		// Health, armor and the enemy list are read only when scene 1 is loaded and a PlayerHealth
		// instance exists. In the main menu those fields print "-".
		bool inLevel = Application.loadedLevel == Scenes.Level && health != null;
		PlayerManager manager = player != null ? player.GetComponent<PlayerManager>() : null;
		IWeapon weapon = manager != null ? manager.ActiveWeapon : null;
		List<string> enemies = new List<string>();
		if (inLevel) {
			foreach (IEnemy e in EnemyManager.Instance.EnemyList) enemies.Add(e.HealthScript.CurHealth.ToString());
		}
		// Any missing piece prints "-". total is the saved total_score, which GameOver_Score adds
		// to when the game-over screen is destroyed.
		return string.Format(CultureInfo.InvariantCulture,
			"level={0} state={1} player={2} health={3} armor={4} weapon={5} ammo={6} enemies=[{7}] score={8} total={9}",
			Application.loadedLevel, PlayerManager.State, player != null ? player.transform.position.ToString() : "-",
			inLevel ? health.CurHealth.ToString() : "-", inLevel && health.Armor != null ? health.Armor.CurArmor.ToString() : "-",
			weapon != null ? ((Component)weapon).name : "-", weapon != null ? weapon.CurrentAmmo.ToString() : "-",
			string.Join(",", enemies), LevelStats.Score, PlayerPrefs.GetInt("total_score"));
	}
}

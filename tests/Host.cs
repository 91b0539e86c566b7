// Test host: loads the example's scenes from a clean state and steps frames.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, PlayerPrefs, Time, Screen and PlayerManager are static and shared by every test, which
/// is why the assembly attribute turns off parallel runs and Load resets them first.
/// </summary>
public static class Host {

	public static void Load (int level, DeviceType device = DeviceType.Desktop, Action prefs = null) {
		// With the invariant culture, numbers come out as 12,345 and (0.0, 0.0, 6.0) on any
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.QuitRequested = false;
		PlayerPrefs.DeleteAll();
		Engine.ClearInput();
		Engine.Log.Clear();
		Engine.Errors.Clear();
		SystemInfo.deviceType = device;
		Screen.width = 1280;
		Screen.height = 720;
		// Runs after the defaults are reset and before the level loads, so the prefs and screen
		// size it sets are what the scene starts with.
		if (prefs != null) prefs();
		Time.timeScale = 1;
		PlayerManager.State = GameState.Play;
		DailyGoal_Menu.MenuLaunched = false;
		Scenes.Register();
		Engine.LoadLevel(level);
	}

	/// <summary>Loads the level and taps the loading screen away, so play has begun.</summary>
	public static void Play (DeviceType device = DeviceType.Desktop, Action prefs = null) {
		Load(Scenes.Level, device, prefs);
		if (device == DeviceType.Desktop) Engine.MouseButton(0, false);
		else Engine.Touch(9, 1, 1, TouchPhase.Ended);
		Frames(1);
	}

	public static void Frames (int count, float dt = 0.02f) {
		for (int i = 0; i < count; i++) Engine.Step(dt);
	}

	public static void Seconds (float seconds) {
		// Rounds to whole 0.02 s frames: 1.1 s is 55 frames, 0.2 s is 10.
		Frames((int)Math.Round(seconds / 0.02f));
	}

	/// <summary>
	/// Throws when no active object has the name, since GameObject.Find then gives null.
	/// </summary>
	public static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static void Send (string name, string message, object arg = null) {
		GameObject.Find(name).SendMessage(message, arg);
	}

	public static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

	public static void NoErrors () {
		Assert.Empty(Engine.Errors);
	}
}

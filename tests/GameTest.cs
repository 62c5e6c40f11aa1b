using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Starts the example at a scene with fresh saves and the scripts' statics at their start values, and
/// runs its commands, returning what they printed.
/// </summary>
public abstract class GameTest {
	readonly StringWriter console = new StringWriter ();

	protected GameTest () {
		Console.SetOut (console);
		PlayerPrefs.DeleteAll ();
		GameManager.PLAYER_CASH = 0;
		PlayerPositionManager.currentLevel = 0;
		TimeManager.isTimerPaused = true;
		TruckSwitchManager.SELECTED_TRUCK = 0;
		VinalManager.SELECTED_COLOR = Color.gray;
		VinalManager.SELECTED_VINAL = 0;
	}

	protected static void Load (string scene) {
		Game.Start (scene);
	}

	protected string Run (params string[] commands) {
		int from = console.GetStringBuilder ().Length;
		foreach (string command in commands) {
			Game.Run (command);
		}
		return console.ToString ().Substring (from);
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static T Get<T> () where T : Object {
		return Object.FindObjectOfType<T> ();
	}
}

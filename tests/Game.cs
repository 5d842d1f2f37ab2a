// Plays the game through the start's own Player, as a person would type it, from a cleared scene,
// PlayerPrefs and the game statics a fresh start would hold.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game {
	readonly StringWriter output = new StringWriter();
	readonly Player player;

	public Game () {
		player = new Player(output);
		JControlledCar.started = false;
		SelectCar.clickCount = 0;
		selectedBikeData.selectedbike = "truck1";
		Levelcomplete.cameFromLevelCompeter = false;
		moveCarNow.startnow1 = false;
		mute.mute1 = false;
		steering.angle = 0;
	}

	public Game (string scene) : this () { Load(scene); }

	public void Load (string scene) { player.Load(scene); }

	/// Plays the commands and returns what they printed.
	public string Run (params string[] commands) {
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) player.Run(command);
		return output.ToString().Substring(from);
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	/// The object of that name, inactive ones included.
	public static GameObject Obj (string name) { return Engine.Objects.First(g => g.name == name); }

	public static T Get<T> (string name) where T : Component { return Obj(name).GetComponent<T>(); }

	/// A level whose loads are in and whose start button was tapped.
	public static Game Started (string level) {
		Game game = new Game(level);
		game.Run("wait 0.1", "enter truck Cube1", "enter truck Cube2", "enter truck Cube3", "wait 3.1", "click start", "wait 0.5");
		return game;
	}
}

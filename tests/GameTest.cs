using System;
using System.IO;
using UnityEngine;

// Each test starts the game through the player, with an empty save folder of its own.
public class GameTest : IDisposable {
	protected string saveFolder = Path.Combine(Path.GetTempPath(), "golf-test-" + Guid.NewGuid().ToString("N"));
	protected Player player;

	// Starts the game and waits for the main menu.
	protected Player start() {
		player = new Player(saveFolder);
		player.Wait(2);
		return player;
	}

	// Saved data from an earlier run, written before the game starts (by a game that has just
	// been started, so nothing else of an earlier test is saved with it).
	protected void saved(string key, int value) {
		if (player == null) player = new Player(saveFolder);
		FileStorage.setInt(key, value);
	}

	// Past the tutorial, with the five stars the challenges need: starts the hole of a challenge
	// (its button in the challenge menu) at a difficulty.
	protected void challenge(int button, int difficulty) {
		saved(AchievementName.TEACH, 1);
		saved(AchievementName.STAR_COUNT, 5);
		start();
		run("tap MainUI.chanllge", "wait 3", "tap ModeMaster.modeButton[" + button + "]", "wait 1",
			"tap ModeMaster.difficultyButton[" + difficulty + "]", "wait 5");
	}

	protected void run(params string[] commands) {
		foreach (string c in commands) player.Run(c);
	}

	public void Dispose() {
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
	}
}

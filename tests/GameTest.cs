using System;
using System.IO;
using UnityEngine;

// Each test starts the engine afresh with an empty save folder of its own.
public class GameTest : IDisposable {
	protected string saveFolder;

	public GameTest() {
		Engine.Reset();
		saveFolder = Path.Combine(Path.GetTempPath(), "golf-test-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = saveFolder;
	}

	// What MainUI.dataInit loads at a start.
	protected static void startData() {
		AchievementName.init();
		RandomMessage.init();
		SceneMessage.init();
		FileStorage.init();
		PowerUp.init();
		CueInfo.init();
		BallInfo.init();
		ClothInfo.init();
		GameData.setOtherSkill();
		PurchaseInfo.init();
		GloveInfo.init();
	}

	public void Dispose() {
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
	}
}

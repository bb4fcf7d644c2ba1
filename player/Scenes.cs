// The player's scenes: what Unity's scene files would create, level by level. The rest of each
// scene grows from the engine's filling of inspector fields. A component that a scene's objects
// refer to but that belongs to another scene is there only as an inactive object.
using UnityEngine;

public static class Scenes {
	public static void Build(int level) {
		switch (level) {
		case 0:
			root<MainUI>();
			// The sound clips kept across scenes.
			root<AudioUnload>();
			golfer();
			menuOnly();
			break;
		case 1:
			root<ModeMaster>();
			break;
		case 2:
			root<CT_Game>();
			golfer();
			hole();
			challenges(inactive<ModeMaster>());
			inactive<ChooseBigMapUI>();
			inactive<CT_Champion>();
			break;
		case 3:
			root<CommonMaster>();
			golfer();
			menuOnly();
			break;
		case 4:
			root<MiddleScene>();
			break;
		}
	}

	// The menus' CT_Achievement refers to the hole's golfer, result and championship.
	static void menuOnly() {
		inactive<CT_Player>();
		inactive<CT_Result>();
		inactive<CT_Champion>();
	}

	public const float BallScale = 0.04f;

	/// <summary>
	/// The hole's physical objects: the ball, the hole (CT_Para places its parts), the capture trigger
	/// (physic material "goal") that drops a slow ball into the cup, the trigger at the cup's bottom, the
	/// hole collider, and the main camera.
	/// </summary>
	static void hole() {
		GameObject hole = placeholder("goal");
		root<CT_Goal>().goalTran = hole.transform;
		SceneBuild build = root<SceneBuild>();
		build.goalObj = hole;

		GameObject ball = placeholder("ball");
		// Out of the ground's raycasts.
		ball.layer = LayerMask.NameToLayer("Ball");
		ball.transform.localScale = new Vector3(BallScale, BallScale, BallScale);
		ball.AddComponent<Rigidbody>().isKinematic = true;
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<Ball>();
		BallGroundColider ground = ball.AddComponent<BallGroundColider>();
		ground.goal = hole.transform;
		forecastFPS forecast = ball.AddComponent<forecastFPS>();
		forecast.goal = hole.transform;
		forecast.ballColider = ground;

		build.cylinder = placeholder("cylinder");
		BoxCollider capture = build.cylinder.AddComponent<BoxCollider>();
		// Unity's cylinder is two units tall.
		capture.boxSize = new Vector3(1, 2, 1);
		capture.isTrigger = true;
		capture.sharedMaterial = new PhysicMaterial("goal");

		build.trigger = placeholder("trigger");
		build.trigger.AddComponent<SphereCollider>().isTrigger = true;
		build.trigger.AddComponent<BallGoalTrigger>();

		build.holeColider = placeholder("holeColider");
		build.holeColider.AddComponent<holeColider>().ball = ground;
		// Out of the way until CT_Para places them at the hole.
		build.cylinder.transform.position = build.trigger.transform.position = new Vector3(0, -100, 0);

		GameObject camera = placeholder("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CT_Camera>();

		// The in-game gesture areas (x, y as screen fractions; width, height in pixels of 800 x 480):
		// 0 aiming over the course, 1 the map view, 2 the swing.
		CameraGUI gui = root<CameraGUI>();
		gui.a = new float[] { 0.25f, 0.75f, 0.8f };
		gui.b = new float[] { 0.3f, 0.6f, 0.05f };
		gui.c = new float[] { 400, 180, 150 };
		gui.d = new float[] { 250, 160, 120 };
	}

	// The golfer model that PeopleDisplay dresses.
	static void golfer() {
		root<PeopleDisplay>().people = Assets.Golfer();
	}

	// Scene objects stand for content with art that isn't here: they grow what the code asks of them.
	static GameObject placeholder(string name) {
		return Engine.Placeholder(name, null, false);
	}

	static T root<T>() where T : Component {
		return placeholder(typeof(T).Name).AddComponent<T>();
	}

	static T inactive<T>() where T : Component {
		T c = root<T>();
		c.gameObject.active = false;
		return c;
	}

	// The challenges restarted from the result screen choose their hole through scene 1's controller.
	static void challenges(ModeMaster modeMaster) {
		root<CT_Aerial>().modeMaster = modeMaster;
		root<CT_AirDrop>().modeMaster = modeMaster;
		root<CT_ParabolaMaster>().modeMaster = modeMaster;
		root<CT_TargetPractice>().modeMaster = modeMaster;
	}
}

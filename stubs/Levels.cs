// Stand-in of the Unity engine (not Unity): the levels that Application.LoadLevel names, set up in
// code with only the objects, components and values that the scripts look up or that the scenes
// would have set in the editor. The game's own scripts are found by name in its assembly.
using System;
using UnityEngine;

static class Levels
{
	const int GroundLayer = 8;
	/// <summary>Pin spacing across the lane and between rows; the head pin stands at HeadPinZ.</summary>
	const float PinGap = 3f, RowGap = 2.6f, HeadPinZ = 90f, PinRadius = 0.8f, BallRadius = 1f;

	static Component Script(GameObject go, string name) { return go.AddComponent(Type.GetType(name + ", BowlingGame", true)); }

	static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Body<T>(GameObject go, float mass) where T : Collider
	{
		go.AddComponent<Rigidbody>().mass = mass;
		return go.AddComponent<T>();
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool isTrigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = isTrigger;
		return box;
	}

	internal static void SetUp(string level)
	{
		switch (level)
		{
			case "startup":
				Script(Make("startup", Vector3.zero), "startup");
				AudioSource music = Make("music", Vector3.zero).AddComponent<AudioSource>();
				music.clip = new AudioClip { name = "music" };
				music.Play();
				break;
			case "mainMenu":
				Script(Make("mainMenu", Vector3.zero), "mainMenu");
				break;
			case "1":
				SetUpLane();
				break;
		}
	}

	/// <summary>The lane runs along +z: the ball at z 0, the pins from z 90 in rows of 1, 2, 3 and 4.</summary>
	static void SetUpLane()
	{
		GameObject sprites = Make("SpriteManager", Vector3.zero);
		SpriteManager spriteMan = sprites.AddComponent<SpriteManager>();

		GameObject camera = Make("camera", new Vector3(0, 5.9f, -10));
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.Euler(8, 0, 0);
		camera.AddComponent<Camera>();

		GameObject ground = Make("ground", new Vector3(0, -0.5f, 100));
		ground.layer = GroundLayer;
		Box(ground, new Vector3(60, 1, 300), false);
		Make("ballShadow", Vector3.zero);

		GameObject display = Make("pinsDisplay", new Vector3(0, 0, 0));
		for (int row = 0, pin = 0; row < 4; row++)
			for (int i = 0; i <= row; i++, pin++)
			{
				float x = (i - row / 2f) * PinGap;
				GameObject go = Make("pin" + pin, new Vector3(x, BallRadius, HeadPinZ + row * RowGap));
				go.tag = "pinTag";
				Body<SphereCollider>(go, 1).radius = PinRadius;
				Make("pinDisPos" + pin, new Vector3(x / 10, 10 - row * 0.26f, 0), display);
			}
		GameObject fall = Make("fallTrigger", new Vector3(0, BallRadius, HeadPinZ + 1.5f * RowGap));
		Box(fall, new Vector3(4 * PinGap + 2, 4, 3 * RowGap + 2), true);
		Script(fall, "fallTrigger");
		Box(Make("endTrigger", new Vector3(0, BallRadius, HeadPinZ + 3 * RowGap + 8)), new Vector3(2000, 20, 2), true);

		GameObject ball = Make("ball", new Vector3(0, BallRadius, 0));
		// Ten times a pin's mass, so the ball rolls on through the pins to the end trigger.
		Body<SphereCollider>(ball, 10).radius = BallRadius;
		ball.AddComponent<AudioSource>();
		Make("ballMesh", ball.transform.position, ball).AddComponent<Renderer>();
		Make("spec", ball.transform.position, ball);
		Component script = Script(ball, "ballScript");
		script.GetType().GetField("spriteMan").SetValue(script, spriteMan);
		script.GetType().GetField("layerMaskGround").SetValue(script, (LayerMask)(1 << GroundLayer));

		GameObject selection = Make("ballSelection", new Vector3(0, -500, 0));
		for (int i = 1; i <= 8; i++) Make("ball" + i, new Vector3(0, -500, 0), selection);
		Make("ballSelected", new Vector3(0, -500, 0));
		Make("ballSelectCamera", new Vector3(0, -495, -10)).AddComponent<Camera>();
		Make("ballRollingSoundObj", Vector3.zero).AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("sounds/ballRolling");
	}
}

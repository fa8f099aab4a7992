// Lane: the host's part that every bowling scene shares, as the scripts look it up.
//   var lane = new Lane();                       // builds the scene objects and the prefabs (call after Host.Reset)
//   lane.Wire(manager);                          // sets a mode manager's / GUI manager's public fields by their names
//                                                //   (PinSetPrefeb, BallPrefeb, ballTexture, ballTrailPrefeb, BallControlerCanvasPanle,
//                                                //    SoundManager/Sound, Maincam/mainCam/MainCamera, PowerSlider/powerSlider/PowerSlideObj/
//                                                //    Pow_slider, ballChangePanel, ballChangeButton/BallChangeBtn, FillAreaObj, SliderRect,
//                                                //    sliderBackGround, SliderBgSprite, pinCount/PinFalCountPanle, BtnHigh); fields already set stay
//   lane.EndWall.AddComponent<P_SliderActivity>() // the mode puts its own end-wall script (P_/Speed/SliderActivity) on EndWall
//   lane.Roll(1, 2, 3);                          // waits for a new ready ball, throws it (mouse, OSXEditor), then delivers
//                                                //   the Ground trigger of the chosen pins and the ball's trigger on the end wall
//   lane.Roll();                                 // no pins: the ball reaches the end wall; lane.GutterBall(): the gutter collision
//   lane.Strike() = Roll(1..10); Lane.Rest() = the pins still standing (spare: lane.Roll(Lane.Rest())); Lane.Ball, Lane.Pin(n)
// Set Application.platform = OSXEditor and the player's Unlock* values (Lane.NewPlayer() sets them to 1) before the scene starts.
// Example of a whole mode: PracticeScene in PracticeTests.cs (its Bowl() waits for the score panel and clicks Next).
// Pins "1".."10" (tag "pin") in prefab "Bowling_AllPin2", each with a "PinfallCount" child; Images "Image1".."Image10" in PinPanel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Lane
{
	public readonly GameObject BallPrefab, PinSetPrefab, PinShadowPrefab, PinBlastPrefab, TouchCanvasPrefab;
	public readonly GameObject[] TrailPrefabs = new GameObject[7], RoomPrefabs = new GameObject[4];
	public readonly Texture[] BallTextures = new Texture[7], PinTextures = new Texture[6];
	public readonly Sprite[] PinSprites = { new Sprite("PinUp"), new Sprite("PinDown") };
	public readonly Sprite[] SliderBgSprites = { new Sprite("SliderBg1"), new Sprite("SliderBg2"), new Sprite("SliderBg3") };
	public readonly Material PinMaterial = new Material("Pin"), BtnHigh = new Material("BtnHigh");
	public readonly GameObject EndWall, Gutter, Ground, MainCamera, Shadow, Rooms, PinPanel, PowerSlider, SliderBg, BallChangeButton, BallChangePanel;
	public readonly GameObject[] FillAreas = new GameObject[3];
	public readonly SoundManager Sound;
	public readonly PinBallRoom Room;
	GameObject ready, thrown;

	public Lane()
	{
		Sound = Build.SoundManager();
		MainCamera = Build.Obj("Main Camera", null, "MainCamera");
		UnityEngine.Camera.main = MainCamera.AddComponent<Camera>();
		MainCamera.transform.position = new Vector3(-60.76f, 0.96f, -6.96f);
		MainCamera.AddComponent<SmoothFollowCSharp>().enabled = false;
		Shadow = Build.Obj("shadow");
		Ground = Build.Obj("Ground", null, "Ground");
		Ground.AddComponent<BoxCollider>().isTrigger = true;
		Gutter = Build.Obj("Gutter", null, "Gutter");
		Gutter.AddComponent<BoxCollider>();
		EndWall = Build.Obj("EndWall");
		EndWall.AddComponent<BoxCollider>().isTrigger = true;

		for (int i = 0; i < 7; i++) BallTextures[i] = new Texture("Ball" + (i + 1));
		for (int i = 0; i < 6; i++) PinTextures[i] = new Texture("Pin" + (i + 1));
		for (int i = 0; i < 7; i++) TrailPrefabs[i] = Build.Prefab("Trail" + (i + 1));
		for (int i = 0; i < 4; i++) RoomPrefabs[i] = Build.Prefab("Room0" + (i + 1));
		PinShadowPrefab = Build.Prefab("PinShadow");
		PinBlastPrefab = Build.Prefab("PinBlast");
		TouchCanvasPrefab = Build.Prefab("_TouchManagerUgui");
		Build.Obj("Joystick", TouchCanvasPrefab, "RightJoystick").AddComponent<Joystick>();

		BallPrefab = Build.Prefab("BowlingBall");
		BallPrefab.tag = "ball";
		BallPrefab.transform.position = new Vector3(-60.76f, 0.3f, -4f);
		BallPrefab.AddComponent<Rigidbody>().useGravity = false;
		BallPrefab.AddComponent<MeshRenderer>();
		BallPrefab.AddComponent<SphereCollider>();
		BallPrefab.AddComponent<BallSwipe>();
		BallPrefab.AddComponent<Shadow_Follow>();

		PinSetPrefab = Build.Prefab("Bowling_AllPin2");
		PinSetPrefab.transform.position = new Vector3(-61.189f, 0.773f, 24.848f);
		for (int i = 1; i <= 10; i++)
		{
			GameObject pin = Build.Obj("" + i, PinSetPrefab, "pin");
			pin.transform.localPosition = new Vector3((i % 4) * 0.15f, 0, (i / 4) * 0.3f);
			pin.AddComponent<Rigidbody>();
			pin.AddComponent<MeshRenderer>().sharedMaterial = PinMaterial;
			pin.AddComponent<BoxCollider>();
			pin.AddComponent<_PinPhysics>();
			pin.AddComponent<PinShadow>().ShadowPin = PinShadowPrefab;
			GameObject fall = Build.Obj("PinfallCount", pin);
			fall.AddComponent<BoxCollider>().isTrigger = true;
			PinfallCount count = fall.AddComponent<PinfallCount>();
			count.PinUP_DownImage = PinSprites;
			count.pinblast = PinBlastPrefab;
		}

		PinPanel = Build.Obj("PinPanel");
		for (int i = 1; i <= 10; i++) Build.Image("Image" + i, PinPanel);

		PowerSlider = Build.Obj("PowerSlider");
		PowerSlider.AddComponent<Slider>();
		SliderBg = Build.Obj("SliderBackGround", PowerSlider);
		SliderBg.AddComponent<Image>();
		for (int i = 0; i < 3; i++) FillAreas[i] = Build.Inactive("FillArea" + (i + 1), PowerSlider);
		BallChangeButton = Build.Button("BallChangeButton");
		BallChangeButton.AddComponent<Animator>();
		BallChangePanel = Build.Inactive("BallChangePanel");
		BallChangePanel.AddComponent<Animator>();

		GameObject room = Build.Obj("PinBallRoom");
		Rooms = Build.Obj("Rooms");
		Room = room.AddComponent<PinBallRoom>();
		Room.pinMaterial = PinMaterial;
		Room.pinTexture = PinTextures;
		Room.room1 = RoomPrefabs[0]; Room.room2 = RoomPrefabs[1]; Room.room3 = RoomPrefabs[2]; Room.room4 = RoomPrefabs[3];
		Room.parentRoom = Rooms;
	}

	/// <summary>A new player's values for the game: ball, pin, trail, power and room 1.</summary>
	public static void NewPlayer()
	{
		foreach (string key in new[] { "UnlockBall", "UnlockPin", "UnlockTrail", "UnlockPower", "UnlockRoom", "UnlockRoomNo", "FLAGCOUNT" })
			PlayerPrefs.SetInt(key, 1);
	}

	/// <summary>Sets the component's still-empty public fields whose names (any case) name a lane object, as the scene does.</summary>
	public T Wire<T>(T component) where T : Component
	{
		Dictionary<string, object> byName = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
		{
			{ "PinSetPrefeb", PinSetPrefab }, { "BallPrefeb", BallPrefab }, { "ballTexture", BallTextures }, { "ballTrailPrefeb", TrailPrefabs },
			{ "BallControlerCanvasPanle", TouchCanvasPrefab }, { "SoundManager", Sound.gameObject }, { "Sound", Sound.gameObject },
			{ "Maincam", MainCamera }, { "MainCamera", MainCamera }, { "PowerSlider", PowerSlider }, { "PowerSlideObj", PowerSlider },
			{ "Pow_slider", PowerSlider }, { "PowerSlider1", PowerSlider }, { "ballChangePanel", BallChangePanel },
			{ "ballChangeButton", BallChangeButton }, { "BallChangeBtn", BallChangeButton }, { "FillAreaObj", FillAreas },
			{ "SliderRect", FillAreas.Select(f => (RectTransform)f.transform).ToArray() }, { "sliderBackGround", SliderBg },
			{ "SliderBgSprite", SliderBgSprites }, { "pinCount", PinPanel }, { "PinFalCountPanle", PinPanel }, { "BtnHigh", BtnHigh },
		};
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(component) != null || !byName.TryGetValue(f.Name, out object v)) continue;
			if (v is GameObject go && typeof(Component).IsAssignableFrom(f.FieldType)) v = go.GetComponent(f.FieldType);
			if (v != null && f.FieldType.IsInstanceOfType(v)) f.SetValue(component, v);
		}
		return component;
	}

	/// <summary>The ball in play, or null.</summary>
	public static GameObject Ball { get { return GameObject.Find("BowlingBall(Clone)"); } }
	/// <summary>The pin under the rack, while it stands or lies (null once the scripts destroyed it).</summary>
	public static GameObject Pin(int n) { return GameObject.Find("Bowling_AllPin2(Clone)/" + n); }
	/// <summary>The pins whose PinfallCount is still there (not yet fallen).</summary>
	public static int[] Rest()
	{
		return Enumerable.Range(1, 10).Where(n => Pin(n) != null && Pin(n).transform.Find("PinfallCount") != null).ToArray();
	}

	/// <summary>Runs frames until a new ball is out with its power slider and ball-change button, at most the given seconds.</summary>
	public GameObject WaitForBall(float seconds = 20f)
	{
		if (ready != null && ready == Ball) return ready;
		if (!Host.RunUntil(() => Ball != null && Ball != thrown && GameObject.Find("PowerSlider") != null && GameObject.Find("BallChangeButton") != null, seconds))
			throw new InvalidOperationException("no ball ready:\n" + Build.Screen());
		return ready = Ball;
	}

	/// <summary>Input: a mouse press and release (the throw on OSXEditor).</summary>
	public static void Throw()
	{
		Input.SetMouseButton(0, true);
		Host.Step();
		Input.SetMouseButton(0, false);
		Host.Step();
	}

	/// <summary>One roll: a new ball is thrown, the chosen pins fall onto the ground, the ball reaches the end wall.</summary>
	public GameObject Roll(params int[] pins)
	{
		GameObject ball = WaitForBall();
		Throw();
		thrown = ball;
		ready = null;
		Host.Step();
		foreach (int n in pins) Host.Touch(Pin(n).transform.Find("PinfallCount").gameObject, "OnTriggerEnter", Ground);
		Host.Touch(EndWall, "OnTriggerEnter", ball);
		return ball;
	}
	public GameObject Strike() { return Roll(1, 2, 3, 4, 5, 6, 7, 8, 9, 10); }

	/// <summary>One roll into the gutter: the ball and the gutter collide (both sides get the message).</summary>
	public GameObject GutterBall()
	{
		GameObject ball = WaitForBall();
		Throw();
		thrown = ball;
		ready = null;
		Host.Step();
		Host.Touch(ball, "OnCollisionEnter", Gutter);
		Host.Touch(Gutter, "OnCollisionEnter", ball);
		return ball;
	}
}

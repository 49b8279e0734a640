/*
 * Builds every scene in code and hands the builders to EngineHost, which calls one whenever that
 * scene loads. Small helpers make named objects, GUI pieces sized in viewport units, colliders and
 * prefabs, and the four builders use them to fill in the scripts' public fields with the objects
 * each script reads. Because these fields are all set inside the builder, they are in place before
 * LoadScene sends Awake to the new scene's scripts. Objects passed to Prefab leave the running
 * scene; scripts get live copies of them only through Instantiate, for example the racers and the
 * fade.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part of the scenes. In Unity the scenes are asset files the engine loads; they are
/// not part of the code, so each one is built here out of game objects, components and the
/// scripts' public fields. Art is a blank placeholder: a GUITexture with no picture, a Renderer
/// with a plain Material.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Used two ways: as the Ground object's layer and as a bit in the masks, 1 &lt;&lt; 8 = 256.
	/// Each groundLayerMask set in this file therefore matches the Ground box and nothing else
	/// built here.
	/// </summary>
	public const int groundLayer = 8;

	/// <summary>
	/// Must run before the first LoadScene, because LoadScene looks these names up and reports a
	/// name it cannot find. The three levels share one builder and differ only by the number passed
	/// in.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("Title_Screen", Title_Screen);
		EngineHost.RegisterScene("Level_1", () => Level(1));
		EngineHost.RegisterScene("Level_2", () => Level(2));
		EngineHost.RegisterScene("Level_3", () => Level(3));
		EngineHost.RegisterScene("buy_screen", buy_screen);
		EngineHost.RegisterScene("Ending", Ending);
	}

	/// <summary>An object named name at x, y, z (world), under parent if given.</summary>
	static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, z);
		// With no parent the object stays a root of the scene.
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>A GUITexture named name at viewport x, y, covering width by height of the screen.</summary>
	static GUITexture Tex(string name, float x, float y, GameObject parent = null, float width = 0.2f, float height = 0.1f)
	{
		GameObject o = Obj(name, x, y, 0, parent);
		// GUITexture.HitTest reads localScale x and y as fractions of the screen. With the default
		// 0.2 by 0.1, a button centred at x 0.5 answers points from 0.4 to 0.6 of the width.
		o.transform.localScale = new Vector3(width, height, 1);
		return o.AddComponent<GUITexture>();
	}

	/// <summary>
	/// Centre 0.5, 0.5 and scale 1 by 1 cover the whole screen, so HitTest is true for any
	/// on-screen point.
	/// </summary>
	static GUITexture FullScreen(string name, GameObject parent = null) { return Tex(name, 0.5f, 0.5f, parent, 1, 1); }

	static GUIText Text(string name, float x, float y, GameObject parent = null, string words = "", bool enabled = true)
	{
		GUIText text = Obj(name, x, y, 0, parent).AddComponent<GUIText>();
		text.text = words;
		// A disabled text is left out of the show listing until a script enables it.
		text.enabled = enabled;
		return text;
	}

	/// <summary>
	/// Puts the new component on the same object as the given one, for example a button script on
	/// its own button.
	/// </summary>
	static T Add<T>(Component on) where T : Component, new() { return on.gameObject.AddComponent<T>(); }

	/// <summary>
	/// The default center is the zero vector, so the box is centred on its object.
	/// </summary>
	static BoxCollider Box(GameObject on, Vector3 size, bool isTrigger, Vector3 center = new Vector3())
	{
		BoxCollider box = on.AddComponent<BoxCollider>();
		box.size = size;
		box.center = center;
		box.isTrigger = isTrigger;
		return box;
	}

	static GameObject Prefab(GameObject o)
	{
		// The object and its children leave sceneObjects, so they get no messages; only copies
		// made by Instantiate take part in play.
		EngineHost.MakePrefab(o);
		return o;
	}

	/// <summary>
	/// Each call makes a separate prefab. Title_Screen builds one and shares it among three
	/// scripts.
	/// </summary>
	static GameObject FadeFromWhite() { return Prefab(FullScreen("Fade_From_White").gameObject); }

	/// <summary>
	/// A racer prefab: a body with its box, animations, sounds, feet, float point, snow and a
	/// camera behind and above it; the player's controller or, for a rival, the enemy controller.
	/// </summary>
	static GameObject Racer(string name, string tag, bool rival, GameObject splash)
	{
		// The tag decides whether the show command lists the object as a Player or an enemy racer.
		GameObject o = Obj(name, 0, 0, 0, null, tag);
		o.AddComponent<Rigidbody>();
		Box(o, Vector3.one, false);
		Animation animation = o.AddComponent<Animation>();
		// The indexer creates a state the first time a name is used, so these loops define which
		// clip names exist. Loop states wrap normalizedTime mod 1, while Once states stop and
		// rewind when it reaches 1.
		foreach (string loop in new[] { "idle1", "idle2", "walk" })
			animation[loop].wrapMode = WrapMode.Loop;
		foreach (string once in new[] { "squawk", "jump", "crash", "turnandsquawk" })
			animation[once].wrapMode = WrapMode.Once;
		// dynamic lets one set of assignments fill the same-named fields on either controller
		// type. A field the chosen type lacks would fail only at run time, which is why fishSound
		// is set for the player alone.
		dynamic controller = rival ? (Component)o.AddComponent<Penguin_enemy_controller_script>() : o.AddComponent<Penguin_controller_script_v5>();
		// Each sound gets its own AudioSource because a source has a single isPlaying flag.
		controller.penguinSquawkSound = o.AddComponent<AudioSource>();
		controller.penguinSlideSound = o.AddComponent<AudioSource>();
		if (!rival)
			controller.fishSound = o.AddComponent<AudioSource>();
		controller.splashParticlePrefab = splash;
		// Half a unit down is the bottom face of the unit box added above.
		controller.footLevel = Obj("Foot_Level", 0, -0.5f, 0, o).transform;
		controller.floatPoint = Obj("Float_Point", 0, 0, 0, o).transform;
		controller.snowEmitter = Obj("Snow", 0, -0.5f, 0, o).AddComponent<ParticleEmitter>();
		// 1 << 8, the ground layer's bit.
		controller.groundLayerMask = (LayerMask)(1 << groundLayer);
		Obj("Main Camera", 0, 3, -6, o, "MainCamera");
		// MakePrefab recurses, so the feet, float point, snow and camera children become prefab
		// parts too, and every copy brings its own camera.
		return Prefab(o);
	}

	static GameObject[] Penguins(GameObject splash)
	{
		// Four player prefabs that differ only in name; indices 0 to 3 become PenguinPrefab1 to
		// PenguinPrefab4.
		return Enumerable.Range(1, 4).Select(i => Racer("Penguin_" + i, "Player", false, splash)).ToArray();
	}

	public static void Title_Screen()
	{
		// No splash prefab is given on the title screen.
		GameObject[] penguins = Penguins(null);
		GameObject[] icebergs = Enumerable.Range(1, 3).Select(i => Prefab(Obj("Iceberg_" + i, 0, 0).AddComponent<iceberg_behavior>().gameObject)).ToArray();

		// The title script, its sounds and listener share this object. The back button and slide
		// show get it as levelControlObj.
		GameObject controls = Obj("Title_Controls", 0, 0);
		Title_Screen_Behavior title = controls.AddComponent<Title_Screen_Behavior>();
		title.smallPenguinSquawkSound = controls.AddComponent<AudioSource>();
		title.largePenguinSquawkSound = controls.AddComponent<AudioSource>();
		title.titleThemeSound = controls.AddComponent<AudioSource>();
		title.audioListener = controls.AddComponent<AudioListener>();
		title.PenguinPrefab1 = penguins[0];
		title.PenguinPrefab2 = penguins[1];
		title.PenguinPrefab3 = penguins[2];
		title.PenguinPrefab4 = penguins[3];
		// The title waypoints alternate between x −3 and x 3.
		title.wayPoint0 = Obj("wayPoint0", -3, 0);
		title.wayPoint1 = Obj("wayPoint1", 3, 0);
		title.wayPoint2 = Obj("wayPoint2", -3, 0);
		title.wayPoint3 = Obj("wayPoint3", 3, 0);
		title.Turn_And_Squawk_Point = Obj("Turn_And_Squawk_Point", 0, 0);
		title.iceberg1Prefab = icebergs[0];
		title.iceberg2Prefab = icebergs[1];
		title.iceberg3Prefab = icebergs[2];
		title.icebergwayPoint0 = Obj("icebergwayPoint0", -150, 0).transform;
		title.icebergwayPoint1 = Obj("icebergwayPoint1", 150, 0).transform;
		title.fadeFromWhiteGUIPrefab = FadeFromWhite();
		// Buttons sit 0.1 apart at the default height of 0.1. Play covers y 0.5 to 0.6 and Help
		// covers y 0.4 to 0.5, so they meet only at the shared edge.
		title.playButton = Tex("Play_Button", 0.5f, 0.55f);
		title.instructionsButton = Tex("Help_Button", 0.5f, 0.45f);
		title.quitButton = Tex("Quit_Button", 0.5f, 0.35f);
		title.backButton = Tex("Back_Button", 0.1f, 0.05f);
		// The title images are 0.6 wide instead of the default 0.2.
		title.PenguinTitle = Tex("Penguin_Title", 0.5f, 0.9f, null, 0.6f);
		title.RaceTitle = Tex("Race_Title", 0.5f, 0.78f, null, 0.6f);
		Add<guiPlayButtonBehavior>(title.playButton).titleScreenBehavior = title;
		Add<guiQuitButtonBehavoir>(title.quitButton);
		guiHelpAboutButtonBehavior help = Add<guiHelpAboutButtonBehavior>(title.instructionsButton);
		guiBackButtonBehavior back = Add<guiBackButtonBehavior>(title.backButton);
		back.levelControlObj = controls;
		back.titleScreenBehavior = title;

		Obj("Title_Ocean", 0, -5, 100).AddComponent<titleScreenOceanBehavior>();

		// Level selection: its children slide in with it.
		GameObject levelSelect = Obj("levelSelectGUIs", 0.5f, 0.5f);
		// The children below are parented to this object.
		title.levelSelectController = levelSelect;
		StageSelectScreenBehavior stageSelect = levelSelect.AddComponent<StageSelectScreenBehavior>();
		stageSelect.scoreGUIText = Text("Score_Text", 0.5f, 0.8f, levelSelect);
		stageSelect.messageGUIText = Text("Message_Text", 0.5f, 0.4f, levelSelect);
		stageSelect.selectALevelGUIText = Text("Select_A_Level_Text", 0.5f, 0.9f, levelSelect, "Select A Level");
		stageSelect.fadeFromWhiteGUIPrefab = title.fadeFromWhiteGUIPrefab;
		stageSelect.backButton = title.backButton;
		for (int i = 1; i <= 3; i++)
		{
			// For i from 1 to 3, x = 0.1 + 0.2·i gives 0.3, 0.5 and 0.7, one column per level.
			Text("guiText__level_" + i + "_place", 0.1f + 0.2f * i, 0.55f, levelSelect);
			GUITexture button = Tex("guiTexture__Level_" + i + "_Button", 0.1f + 0.2f * i, 0.65f, levelSelect);
			// The texture's name is the image name the show command prints.
			button.texture = new Texture2D("Level_" + i);
			levelButtonBehavior level = Add<levelButtonBehavior>(button);
			level.lockedGUITexture = new Texture2D("Locked");
			// Levels 2 and 3 get an empty array rather than null.
			level.storySlides = i == 1 ? new[] { FullScreen("Level_1_Slide_1"), FullScreen("Level_1_Slide_2") } : new GUITexture[0];
		}
		stageSelect.nextButton = Tex("Next_Button", 0.9f, 0.05f);
		Add<guiNextButtonBehavior>(stageSelect.nextButton).stageSelectScreenScript = stageSelect;

		// Penguin selection.
		GameObject penguinSelect = Obj("selectAPenguinGUIs", 0.5f, 0.5f);
		// The chained assignment makes both scripts refer to one object.
		title.selectAPenguinGUIs = stageSelect.selectAPenguinGUIs = penguinSelect;
		PenguinSelectBehavior select = penguinSelect.AddComponent<PenguinSelectBehavior>();
		select.selectAPenguinText = Text("Select_A_Penguin_Text", 0.5f, 0.9f, penguinSelect, "Select A Penguin");
		select.penguin1Button = Tex("Penguin_1_Button", 0.3f, 0.25f, penguinSelect).gameObject;
		select.penguin2Button = Tex("Penguin_2_Button", 0.7f, 0.25f, penguinSelect).gameObject;
		select.penguin1Button.AddComponent<guiPenguinButtonBehavior>().PenguinSelectScript = select;
		select.penguin2Button.AddComponent<guiPenguinButtonBehavior>().PenguinSelectScript = select;
		select.loadingGUIText = Text("Loading_Text", 0.5f, 0.5f, null, "Loading...");
		// The same white background goes to both the penguin select and the back button.
		select.whiteBackgroundGUI = back.whiteBackgroundGUI = FullScreen("White_Background");
		select.backButton = title.backButton;
		select.audioListener = title.audioListener;

		// Help: its buttons are made before the full-screen background so they take a click first.
		guiInstructionsScreenBehavior instructions = Obj("Instructions_Screen", 0.5f, 0.5f).AddComponent<guiInstructionsScreenBehavior>();
		help.guiInstructionsScreenBehaviorScript = instructions;
		instructions.playButtonGUI = title.playButton;
		instructions.quitButtonGUI = title.quitButton;
		instructions.aboutHelpButton = title.instructionsButton;
		instructions.instructionsText = Text("Instructions_Text", 0.5f, 0.6f);
		instructions.aboutText = Text("About_Text", 0.5f, 0.6f);
		instructions.aboutButton = Tex("About_Button", 0.3f, 0.15f);
		instructions.instructionsButton = Tex("Instructions_Button", 0.7f, 0.15f);
		instructions.helpBackButton = Tex("Help_Back_Button", 0.1f, 0.15f);
		instructions.instructionsBackground = FullScreen("Instructions_Background");
		Add<guiAboutButtonBehavior>(instructions.aboutButton).guiInstructionsScreenBehaviorScript = instructions;
		Add<guiInstructionsButtonBehavoir>(instructions.instructionsButton).guiInstructionsScreenBehaviorScript = instructions;
		Add<guiHelpBackButtonBehavior>(instructions.helpBackButton).guiInstructionsScreenBehaviorScript = instructions;
		Add<guiInstructionsBackgroundBehavoir>(instructions.instructionsBackground).guiInstructionsScreenBehaviorScript = instructions;

		// The opening slide show.
		GameObject slideShow = Obj("slideShowGUIs", 0.5f, 0.5f);
		title.slideShowGUIs = slideShow;
		slideShowBehavior slides = slideShow.AddComponent<slideShowBehavior>();
		slides.levelControlObj = controls;
		slides.fadeFromWhiteGUIPrefab = title.fadeFromWhiteGUIPrefab;
		slides.slide1 = FullScreen("Slide_1", slideShow);
		slides.slide2 = FullScreen("Slide_2", slideShow);
		slides.slide3 = FullScreen("Slide_3", slideShow);
		slides.slide4 = FullScreen("Slide_4", slideShow);
		// The continue button is a child of the slide show and is given the title controls object.
		Add<guiContinueButtonBehavior>(Tex("Continue_Button", 0.9f, 0.15f, slideShow)).levelControlObj = controls;
	}

	/// <summary>One straight track along +z from wayPoint0 to the cliff at z 205, the sea beyond it.</summary>
	public static void Level(int number)
	{
		// One splash prefab is shared by every racer of the level.
		GameObject splash = Prefab(Obj("Splash", 0, 0));
		GameObject[] penguins = Penguins(splash);
		// The rival penguin and the seal both carry the enemy controller and the enemy tag.
		// Together with the four player prefabs they are the racers level_behavior receives.
		GameObject rival = Racer("Penguin_Rival", "enemy", true, splash);
		GameObject seal = Racer("Elephant_Seal", "enemy", true, splash);

		// The tag is how racers and GUIs can find this object and its GameVars.
		GameObject controls = Obj("Level_Controls", 0, 0, 0, null, "levelControlTag");
		GameVars gameVars = controls.AddComponent<GameVars>();
		// Both flags are true only on level 2, and there restarts before waypoint 3 go back to the
		// start. On the other levels the value is 0.
		gameVars.cliffLevel = gameVars.pitLevel = number == 2;
		gameVars.penguinCanResetAfterWaypoint = number == 2 ? 3 : 0;
		gameVars.lastLevel = number == 3;
		level_behavior level = controls.AddComponent<level_behavior>();
		level.fadeFromWhiteGUIprefab = FadeFromWhite();
		level.atmosphericSound = controls.AddComponent<AudioSource>();
		level.penguin1Prefab = penguins[0];
		level.penguin2Prefab = penguins[1];
		level.penguin3Prefab = penguins[2];
		level.penguin4Prefab = penguins[3];
		level.penguinRobotPrefab = rival;
		level.elephantSealPrefab = seal;

		// The ground is centred at z 100 and 210 long, so it runs from z −5 to 205. Its top is at
		// y 0, because the centre is at −0.5 and it is 1 tall.
		Box(Obj("Ground", 0, -0.5f, 100, null, "ground"), new Vector3(20, 1, 210), false).gameObject.layer = groundLayer;
		// At x ±10.5 and 1 thick, the side walls' inner faces lie at ±10, the ground's edges.
		Box(Obj("Wall_Left", -10.5f, 0, 100, null, "collider_wall"), new Vector3(1, 10, 210), false);
		Box(Obj("Wall_Right", 10.5f, 0, 100, null, "collider_wall"), new Vector3(1, 10, 210), false);
		// At z −5.5 and 1 thick, the back wall's inner face lies at −5, the ground's back edge.
		Box(Obj("Wall_Back", 0, 0, -5.5f, null, "collider_wall"), new Vector3(22, 10, 1), false);
		for (int i = 0; i <= 10; i++)
		{
			// This makes eleven trigger gates at z 0, 20 and so on up to 200. Only the last, i =
			// 10, gets the wayPointLast tag.
			GameObject wayPoint = Obj("wayPoint" + i, 0, 1, 20 * i, null, i < 10 ? "wayPoint" : "wayPointLast");
			wayPoint.AddComponent<wayPoint_Behavior>().groundLayerMask = 1 << groundLayer;
			Box(wayPoint, new Vector3(20, 6, 1), true);
		}
		// These three points carry no components; they are only positions near the start gate.
		Obj("wayPoint0-0", -3, 1);
		Obj("wayPoint0-1", 3, 1);
		Obj("wayPoint0-2", 6, 1);
		// The centre is at z 252.5 and the box is 95 deep, so the box spans z 205 to 300 and
		// begins right at the cliff. Its center offset of −5 puts the box between y −20 and −10.
		GameObject ocean = Obj("Ocean", 0, -10, 252.5f, null, "ocean_surface");
		ocean.AddComponent<ocean_behavior>();
		Box(ocean, new Vector3(40, 10, 95), true, new Vector3(0, -5, 0));
		// Fish lie at z 50, 110 and 150. Only the third is tagged as a booster.
		float[] fishAt = { 50, 110, 150 };
		for (int i = 0; i < 3; i++)
		{
			GameObject fish = Obj("Fish_" + (i + 1), 0, 1, fishAt[i], null, i < 2 ? "fish" : "fish_booster");
			fish_behavior behavior = fish.AddComponent<fish_behavior>();
			// The halo is a child placed at its fish's world position.
			behavior.haloObj = Obj("Halo", 0, 1, fishAt[i], fish);
			behavior.groundLayerMask = 1 << groundLayer;
			Box(fish, Vector3.one, true);
			// The Renderer makes the show command list each fish as a renderer.
			fish.AddComponent<Renderer>();
		}
		GameObject log = Obj("Log", 12, 1, 80);
		// The log's only clip, swing, loops.
		log.AddComponent<Animation>()["swing"].wrapMode = WrapMode.Loop;
		log.AddComponent<swinging_log_behavior>();

		// Race display.
		GUIText fishText = Text("GUI_fish", 0.9f, 0.85f);
		fishText.gameObject.AddComponent<GUI_textFishBehavior>();
		GameObject inGame = Obj("In_Game_GUIs", 0.5f, 0.5f);
		inGame_GUIs_Behaviors display = inGame.AddComponent<inGame_GUIs_Behaviors>();
		display.GUIdistanceDisplay = Text("Distance_Text", 0.5f, 0.7f, inGame);
		Add<GUI_textBobbingBehavior>(display.GUIdistanceDisplay);
		display.GUItimeDisplay = Text("Time_Text", 0.1f, 0.9f, inGame);
		display.GUIdistanceHighlight = Text("Distance_Highlight", 0.5f, 0.7f, inGame);
		display.GUItimeHighlight = Text("Time_Highlight", 0.1f, 0.9f, inGame);
		display.GUIFish = fishText;
		// This highlight starts disabled and stays hidden from the listing until a script enables
		// it.
		display.GUIFishHighlight = Text("Fish_Highlight", 0.9f, 0.85f, inGame, "", false);
		display.GUITimeBGround = Tex("Time_Background", 0.1f, 0.9f, inGame);
		display.GUIFishBGround = Tex("Fish_Background", 0.9f, 0.85f, inGame);
		GUIText place = Text("Place_Text", 0.9f, 0.75f);
		// The highlight is a child of the place text, at the same spot.
		place.gameObject.AddComponent<placeTextGUIBehavior>().highlightGUIText = Text("Place_Highlight", 0.9f, 0.75f, place.gameObject);

		// The countdown.
		GameObject introObject = Obj("Intro_GUIs", 0.5f, 0.5f);
		level.startGUI = introObject;
		intro_GUI_Behaviors intro = introObject.AddComponent<intro_GUI_Behaviors>();
		intro.startSound = introObject.AddComponent<AudioSource>();
		intro.levelGUI = Text("Level_Text", 0.5f, 0.6f, introObject);
		intro.levelGUIhighlight = Text("Level_Text_Highlight", 0.5f, 0.6f, introObject);
		intro.readyGUI = Text("Ready_Text", 0.5f, 0.5f, introObject, "Ready");
		intro.readyGUIhighlight = Text("Ready_Text_Highlight", 0.5f, 0.5f, introObject, "Ready");
		intro.setGUI = Text("Set_Text", 0.5f, 0.5f, introObject, "Set");
		intro.setGUIhighlight = Text("Set_Text_Highlight", 0.5f, 0.5f, introObject, "Set");
		intro.goGUI = Text("Go_Text", 0.5f, 0.5f, introObject, "Go");
		intro.goGUIhighlight = Text("Go_Text_Highlight", 0.5f, 0.5f, introObject, "Go");

		// Pause button and menu; the menu's place here is its open place.
		GUITexture pauseButton = Tex("Pause_Button", 0.9f, 0.95f);
		pauseButtonBehavior pause = Add<pauseButtonBehavior>(pauseButton);
		GameObject menuObject = Obj("Pause_Menu", 0.5f, 0.5f);
		pauseMenuBehavior menu = menuObject.AddComponent<pauseMenuBehavior>();
		// The level script and the pause button share the one menu script, and the menu points
		// back at the button.
		level.pauseMenuBehaviorScript = pause.pauseBehavior = menu;
		menu.pauseButtonBehaviorScript = pause;
		// It starts disabled and is shared by the main menu and restart buttons.
		GUIText pauseLoading = Text("Pause_Loading_Text", 0.5f, 0.2f, menuObject, "Loading...", false);
		Add<resumeButtonBehavior>(Tex("Resume_Button", 0.5f, 0.65f, menuObject)).pauseMenu = menuObject;
		Add<mainMenuButtonBehavior>(Tex("Main_Menu_Button", 0.5f, 0.5f, menuObject)).loadingGUIText = pauseLoading;
		Add<endRestartButtonBehavior>(Tex("Restart_Button", 0.5f, 0.35f, menuObject)).loadingGUIText = pauseLoading;

		// The results.
		GameObject endObject = Obj("End_GUIs", 0.5f, 0.5f);
		level.endGUI = endObject;
		end_GUI_Behaviors end = endObject.AddComponent<end_GUI_Behaviors>();
		end.endThemeSound = endObject.AddComponent<AudioSource>();
		end.audioListener = endObject.AddComponent<AudioListener>();
		// The end screen's white background is a child of the end object.
		end.whiteBackgroundGUI = FullScreen("End_White_Background", endObject);
		end.levelCompleteTextGUI = Text("Level_Complete_Text", 0.5f, 0.85f, endObject);
		end.timeTextGUI = Text("Time_Label", 0.3f, 0.7f, endObject, "Time");
		end.timePointsTextGUI = Text("Time_Points", 0.7f, 0.7f, endObject);
		end.distanceTextGUI = Text("Distance_Label", 0.3f, 0.6f, endObject, "Distance");
		end.distancePointsTextGUI = Text("Distance_Points", 0.7f, 0.6f, endObject);
		end.placeTextGUI = Text("Place_Label", 0.3f, 0.5f, endObject);
		end.placePointsTextGUI = Text("Place_Points", 0.7f, 0.5f, endObject);
		end.fishTextGUI = Text("Fish_Label", 0.3f, 0.4f, endObject, "Fish");
		end.fishPointsTextGUI = Text("Fish_Points", 0.7f, 0.4f, endObject);
		end.totalTextGUI = Text("Total_Label", 0.3f, 0.3f, endObject, "Total");
		end.totalPointsTextGUI = Text("Total_Points", 0.7f, 0.3f, endObject);
		end.loadingGUIText = Text("End_Loading_Text", 0.5f, 0.2f, endObject, "Loading...");
		end.restartButton = Tex("End_Restart_Button", 0.3f, 0.05f, endObject);
		end.continueButton = Tex("End_Continue_Button", 0.7f, 0.05f, endObject);
		end.pauseButton = pauseButton;
		// Restart and continue share the end screen's loading text and script.
		restartButtonBehavior restart = Add<restartButtonBehavior>(end.restartButton);
		restart.loadingGUIText = end.loadingGUIText;
		restart.endGUIControllerScript = end;
		continueButtonBehavior next = Add<continueButtonBehavior>(end.continueButton);
		next.loadingGUIText = end.loadingGUIText;
		next.endGUIControllerScript = end;
	}

	public static void buy_screen()
	{
		Add<buy_screen_buy_button>(Tex("Buy_Button", 0.3f, 0.3f));
		buy_screen_next_button next = Add<buy_screen_next_button>(Tex("Buy_Next_Button", 0.7f, 0.3f));
		// Find relies on the name given to the button two lines up; if that name changed, this
		// lookup would no longer find the button.
		next.buy_button = GameObject.Find("Buy_Button").GetComponent<GUITexture>();
		next.loadingText = Text("Buy_Loading_Text", 0.5f, 0.5f, null, "Loading...");
	}

	public static void Ending()
	{
		GameObject controlsObject = Obj("End_Controls", 0, 0);
		end_level_controls controls = controlsObject.AddComponent<end_level_controls>();
		controlsObject.AddComponent<AudioSource>();
		controls.audioListener = controlsObject.AddComponent<AudioListener>();
		controls.fadeFromWhiteGUIprefab = FadeFromWhite();
		controls.whiteBackground = FullScreen("Ending_White_Background");
		// Three characters stand at z 10. Each loops idle1 and plays squawk once.
		controls.characters = new[] { "Ending_Penguin_1", "Ending_Penguin_2", "Ending_Seal" }.Select(name =>
		{
			GameObject character = Obj(name, 0, 0, 10);
			Animation animation = character.AddComponent<Animation>();
			animation["idle1"].wrapMode = WrapMode.Loop;
			animation["squawk"].wrapMode = WrapMode.Once;
			return character;
		}).ToArray();
		// One clip per character, in the same order as the characters array.
		controls.characterSquawkSounds = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		controls.sealIceberg = Obj("Seal_Iceberg", 5, 0, 20);
		controls.elephantSealDialogueBubble = Obj("Seal_Bubble", 5, 3, 20);
		controls.penguinsDialogueBubble = Obj("Penguins_Bubble", -2, 3, 10);
		controls.elephantSealDialogueBubble.AddComponent<Renderer>();
		controls.penguinsDialogueBubble.AddComponent<Renderer>();
		controls.loadingGUIText = Text("Ending_Loading_Text", 0.5f, 0.5f, null, "Loading...");
		Obj("Ending_Ocean", 0, -1, 50).AddComponent<endOceanBehavoir>();
		// Unlike a level, whose cameras ride on the racer copies, the ending has its own root
		// camera.
		Obj("Main Camera", 0, 2, -10, null, "MainCamera");
	}
}

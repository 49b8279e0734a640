/*
 * Runs the animated title screen. Two penguins walk across in opposite directions and are
 * respawned from alternating prefabs; the first one turns to squawk at a marker. Three icebergs
 * drift and are respawned whenever destroyed. The two title graphics bounce and settle early on,
 * the menu buttons are switched on after three seconds, and they fade in between four and five
 * seconds. StartSelectingLevel and GoBackOneScreen, called by the button scripts, move between the
 * main menu, the level select run by StageSelectScreenBehavior and the penguin-select GUIs, and a
 * saved flag opens the screen straight on level select after a level ends.
 */
using System;
using UnityEngine;

[Serializable]
public class Title_Screen_Behavior : MonoBehaviour
{
	public AudioSource smallPenguinSquawkSound;

	public AudioSource largePenguinSquawkSound;

	public AudioSource titleThemeSound;

	public GameObject PenguinPrefab1;

	public GameObject PenguinPrefab2;

	public GameObject PenguinPrefab3;

	public GameObject PenguinPrefab4;

	public GameObject wayPoint0;

	public GameObject wayPoint1;

	public GameObject wayPoint2;

	public GameObject wayPoint3;

	public GameObject Turn_And_Squawk_Point;

	public GameObject iceberg1Prefab;

	public GameObject iceberg2Prefab;

	public GameObject iceberg3Prefab;

	private GameObject iceberg1Obj;

	private GameObject iceberg2Obj;

	private GameObject iceberg3Obj;

	public Transform icebergwayPoint0;

	public Transform icebergwayPoint1;

	private iceberg_behavior iceberg_behavior_script;

	public GameObject levelSelectController;

	private StageSelectScreenBehavior levelSelectControllerScript;

	public GameObject slideShowGUIs;

	public GUITexture quitButton;

	public GUITexture playButton;

	public GUITexture instructionsButton;

	public GameObject selectAPenguinGUIs;

	public GUITexture backButton;

	/// <summary>
	/// Set once the current first penguin has squawked and reset only when a new first penguin is
	/// created, so each walk across gets at most one squawk.
	/// </summary>
	private bool hasSquawked;

	public GameObject fadeFromWhiteGUIPrefab;

	public GUITexture PenguinTitle;

	/// <summary>
	/// Resting height of the title, taken in Awake from its scene position; Update adds a bounce of
	/// zero or more on top of it.
	/// </summary>
	private float penguinTitleEndY;

	public GUITexture RaceTitle;

	private float raceTitleEndY;

	private float titleBounceSpeed;

	private float titleBounceHeight;

	/// <summary>
	/// Time.time at Awake; the title bounce, the button fade and the three-second enable in Update
	/// are all measured from it.
	/// </summary>
	private float timeStarted;

	private GameObject penguinObj1;

	private GameObject penguinObj2;

	private float walkSpeed;

	private int numberOfPenguinPrefabs;

	/// <summary>
	/// Prefab index last used by CreatePenguin; with numberOfPenguinPrefabs at 2 it alternates
	/// between 1 and 2.
	/// </summary>
	private int curPenguinPrefab;

	private bool isSelectingLevel;

	/// <summary>
	/// Guards the one-time enabling of the menu buttons after three seconds, and is also set when
	/// returning from a level so that enabling never brings the menu buttons back over the level
	/// select.
	/// </summary>
	private bool allowPlayButton;

	private bool justFinishedLevel;

	public AudioListener audioListener;

	public Title_Screen_Behavior()
	{
		titleBounceSpeed = 10f;
		titleBounceHeight = 0.35f;
		walkSpeed = 0.35f;
		numberOfPenguinPrefabs = 2;
		curPenguinPrefab = 1;
	}

	/// <summary>
	/// Stops scaled time and all audio while the app is out of focus; since Time.time stops
	/// advancing at timeScale 0, the title animation timeline freezes instead of skipping ahead.
	/// </summary>
	public void OnApplicationFocus(bool hasFocus)
	{
		if (!hasFocus)
		{
			Time.timeScale = 0f;
			AudioListener.pause = true;
		}
		else
		{
			Time.timeScale = 1f;
			AudioListener.pause = false;
		}
	}

	/// <summary>
	/// Same freeze and resume as OnApplicationFocus, driven by the app being paused or resumed.
	/// </summary>
	public void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			Time.timeScale = 0f;
			AudioListener.pause = true;
		}
		else
		{
			Time.timeScale = 1f;
			AudioListener.pause = false;
		}
	}

	public void Awake()
	{
		// Disables autorotation to every orientation and keeps the display from dimming while the
		// title screen is up.
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneSettings.screenCanDarken = false;
		PlayerPrefs.SetFloat("version", 1.1f);
		Instantiate(fadeFromWhiteGUIPrefab);
		timeStarted = Time.time;
		penguinTitleEndY = PenguinTitle.transform.position.y;
		raceTitleEndY = RaceTitle.transform.position.y;
		curPenguinPrefab = 1;
		levelSelectControllerScript = (StageSelectScreenBehavior)levelSelectController.GetComponent("StageSelectScreenBehavior");
		// Menu buttons start disabled so they can't be pressed before Update enables them after
		// three seconds.
		playButton.enabled = false;
		quitButton.enabled = false;
		instructionsButton.enabled = false;
		backButton.enabled = false;
		allowPlayButton = false;
		justFinishedLevel = false;
		// Deleting the key makes the return to level select happen only once; the switch itself is
		// made on the first Update.
		if (PlayerPrefs.GetInt("just_finished_level") == 1)
		{
			PlayerPrefs.DeleteKey("just_finished_level");
			justFinishedLevel = true;
		}
		// Initial icebergs are scattered along the route: x offset 0 to 199 and z offset -20 to 9,
		// since Unity's integer Random.Range excludes the maximum. Respawns in Update instead
		// start at the waypoint's x.
		iceberg1Obj = (GameObject)Instantiate(iceberg1Prefab, icebergwayPoint0.position + new Vector3(UnityEngine.Random.Range(0, 200), 0, UnityEngine.Random.Range(-20, 10)), Quaternion.identity);
		iceberg_behavior_script = (iceberg_behavior)iceberg1Obj.GetComponent("iceberg_behavior");
		iceberg_behavior_script.SetGoalPoint(icebergwayPoint1.position + new Vector3(UnityEngine.Random.Range(-30, 10), 0, 0));
		// Speed of 20 to 29 times 0.001 gives 0.020 to 0.029, scale of 10 to 29 times 0.1 gives
		// 1.0 to 2.9, and rotation is -90 to 89.
		iceberg_behavior_script.SetSpeed(UnityEngine.Random.Range(20, 30) * 0.001f);
		iceberg_behavior_script.SetRotation(UnityEngine.Random.Range(-90, 90));
		iceberg_behavior_script.SetScale(UnityEngine.Random.Range(10, 30) * 0.1f);
		iceberg2Obj = (GameObject)Instantiate(iceberg2Prefab, icebergwayPoint0.position + new Vector3(UnityEngine.Random.Range(0, 200), 0, UnityEngine.Random.Range(-20, 10)), Quaternion.identity);
		iceberg_behavior_script = (iceberg_behavior)iceberg2Obj.GetComponent("iceberg_behavior");
		iceberg_behavior_script.SetGoalPoint(icebergwayPoint1.position + new Vector3(UnityEngine.Random.Range(-30, 10), 0, 0));
		iceberg_behavior_script.SetSpeed(UnityEngine.Random.Range(20, 30) * 0.001f);
		iceberg_behavior_script.SetRotation(UnityEngine.Random.Range(-90, 90));
		iceberg_behavior_script.SetScale(UnityEngine.Random.Range(10, 30) * 0.1f);
		iceberg3Obj = (GameObject)Instantiate(iceberg3Prefab, icebergwayPoint0.position + new Vector3(UnityEngine.Random.Range(0, 200), 0, UnityEngine.Random.Range(-20, 10)), Quaternion.identity);
		iceberg_behavior_script = (iceberg_behavior)iceberg3Obj.GetComponent("iceberg_behavior");
		iceberg_behavior_script.SetGoalPoint(icebergwayPoint1.position + new Vector3(UnityEngine.Random.Range(-30, 10), 0, 0));
		iceberg_behavior_script.SetSpeed(UnityEngine.Random.Range(20, 30) * 0.001f);
		iceberg_behavior_script.SetRotation(UnityEngine.Random.Range(-90, 90));
		iceberg_behavior_script.SetScale(UnityEngine.Random.Range(10, 30) * 0.1f);
	}

	public void Update()
	{
		if (justFinishedLevel)
		{
			// Cleared at once so the jump to level select runs on a single frame; setting
			// allowPlayButton keeps the three-second enable below from reopening the menu buttons.
			justFinishedLevel = false;
			allowPlayButton = true;
			StartSelectingLevel();
		}
		// Unity treats a destroyed object as false, so this respawns the first penguin on the
		// frame after it is destroyed further down.
		if (!penguinObj1)
		{
			penguinObj1 = CreatePenguin(wayPoint0.transform.position, Quaternion.Euler(0f, 90f, 0f));
			// Removing the controller and Rigidbody leaves the penguin moved only by the position
			// changes here and by its animations.
			UnityEngine.Object.Destroy(penguinObj1.GetComponent("Penguin_controller_script_v5"));
			UnityEngine.Object.Destroy(penguinObj1.GetComponent("Rigidbody"));
			penguinObj1.animation.CrossFade("walk");
			hasSquawked = false;
		}
		if (!penguinObj2)
		{
			penguinObj2 = CreatePenguin(wayPoint3.transform.position, Quaternion.Euler(0f, -90f, 0f));
			UnityEngine.Object.Destroy(penguinObj2.GetComponent("Penguin_controller_script_v5"));
			UnityEngine.Object.Destroy(penguinObj2.GetComponent("Rigidbody"));
			penguinObj2.animation.CrossFade("walk");
		}
		// The first penguin advances only while the walk clip plays, so it stands still while
		// turning and squawking; once that clip is past 90% it blends back to walking over 0.3
		// seconds.
		if (penguinObj1.animation.IsPlaying("walk"))
		{
			Vector3 position = penguinObj1.transform.position;
			position.x += walkSpeed * Time.deltaTime;
			penguinObj1.transform.position = position;
		}
		else if (penguinObj1.animation["turnandsquawk"].normalizedTime > 0.9f)
		{
			penguinObj1.animation.CrossFade("walk", 0.3f);
		}
		// The second penguin never stops; it walks toward negative x until it passes wayPoint2.
		Vector3 position2 = penguinObj2.transform.position;
		position2.x -= walkSpeed * Time.deltaTime;
		penguinObj2.transform.position = position2;
		// Skipped during level selection so no squawk plays over those screens.
		if (penguinObj1.transform.position.x > Turn_And_Squawk_Point.transform.position.x && !hasSquawked && !isSelectingLevel)
		{
			penguinObj1.animation.CrossFade("turnandsquawk");
			// Instantiated objects get "(Clone)" added to their names, so clones of a prefab named
			// Penguin_1 get the large squawk and any other penguin gets the small one.
			if (penguinObj1.name != "Penguin_1(Clone)")
			{
				smallPenguinSquawkSound.Play();
			}
			else
			{
				largePenguinSquawkSound.Play();
			}
			hasSquawked = true;
		}
		// Passing these waypoints destroys the penguins; the checks at the top of the next Update
		// then create fresh ones.
		if (penguinObj1.transform.position.x > wayPoint1.transform.position.x)
		{
			UnityEngine.Object.Destroy(penguinObj1);
		}
		if (penguinObj2.transform.position.x < wayPoint2.transform.position.x)
		{
			UnityEngine.Object.Destroy(penguinObj2);
		}
		Vector3 penguinTitlePosition = PenguinTitle.transform.position;
		// Mathf.Lerp clamps its t to 0..1, so the bounce height shrinks from 0.35 to 0 over the
		// first second, times |cos(10t)| for a bounce about every 0.31 s; at t = 0.5 the peak is
		// 0.175 above rest.
		penguinTitlePosition.y = Mathf.Lerp(titleBounceHeight, 0f, Time.time - timeStarted) * Mathf.Abs(Mathf.Cos((Time.time - timeStarted) * titleBounceSpeed)) + penguinTitleEndY;
		PenguinTitle.transform.position = penguinTitlePosition;
		Vector3 raceTitlePosition = RaceTitle.transform.position;
		// With t scaled by 0.75 this title's bounce lasts about 1.33 s; at t = 0.5 its peak is
		// 0.21875, so it settles after the other title.
		raceTitlePosition.y = Mathf.Lerp(titleBounceHeight, 0f, (Time.time - timeStarted) * 0.75f) * Mathf.Abs(Mathf.Cos((Time.time - timeStarted) * titleBounceSpeed)) + raceTitleEndY;
		RaceTitle.transform.position = raceTitlePosition;
		Color playColor = playButton.color;
		// Alpha stays 0 until four seconds and reaches 1 at five, a second after the buttons have
		// been enabled below.
		playColor.a = Mathf.Lerp(0f, 1f, Time.time - timeStarted - 4f);
		playButton.color = playColor;
		Color instructionsColor = instructionsButton.color;
		instructionsColor.a = Mathf.Lerp(0f, 1f, Time.time - timeStarted - 4f);
		instructionsButton.color = instructionsColor;
		Color quitColor = quitButton.color;
		quitColor.a = Mathf.Lerp(0f, 1f, Time.time - timeStarted - 4f);
		quitButton.color = quitColor;
		// Runs once; allowPlayButton stops it from re-enabling the buttons after
		// StartSelectingLevel turns them off.
		if ((Time.time - timeStarted > 3f) && !allowPlayButton)
		{
			playButton.enabled = true;
			quitButton.enabled = true;
			instructionsButton.enabled = true;
			allowPlayButton = true;
		}
		// Respawned icebergs start at the waypoint's x with only a random z offset, so they enter
		// from the start of the route, using the same ranges as in Awake for goal, speed, rotation
		// and scale.
		if (!iceberg1Obj)
		{
			iceberg1Obj = (GameObject)Instantiate(iceberg1Prefab, icebergwayPoint0.position + new Vector3(0, 0, UnityEngine.Random.Range(-20, 10)), Quaternion.identity);
			iceberg_behavior_script = (iceberg_behavior)iceberg1Obj.GetComponent("iceberg_behavior");
			iceberg_behavior_script.SetGoalPoint(icebergwayPoint1.position + new Vector3(UnityEngine.Random.Range(-30, 10), 0, 0));
			iceberg_behavior_script.SetSpeed(UnityEngine.Random.Range(20, 30) * 0.001f);
			iceberg_behavior_script.SetRotation(UnityEngine.Random.Range(-90, 90));
			iceberg_behavior_script.SetScale(UnityEngine.Random.Range(10, 30) * 0.1f);
		}
		if (!iceberg2Obj)
		{
			iceberg2Obj = (GameObject)Instantiate(iceberg2Prefab, icebergwayPoint0.position + new Vector3(0, 0, UnityEngine.Random.Range(-20, 10)), Quaternion.identity);
			iceberg_behavior_script = (iceberg_behavior)iceberg2Obj.GetComponent("iceberg_behavior");
			iceberg_behavior_script.SetGoalPoint(icebergwayPoint1.position + new Vector3(UnityEngine.Random.Range(-30, 10), 0, 0));
			iceberg_behavior_script.SetSpeed(UnityEngine.Random.Range(20, 30) * 0.001f);
			iceberg_behavior_script.SetRotation(UnityEngine.Random.Range(-90, 90));
			iceberg_behavior_script.SetScale(UnityEngine.Random.Range(10, 30) * 0.1f);
		}
		if (!iceberg3Obj)
		{
			iceberg3Obj = (GameObject)Instantiate(iceberg3Prefab, icebergwayPoint0.position + new Vector3(0, 0, UnityEngine.Random.Range(-20, 10)), Quaternion.identity);
			iceberg_behavior_script = (iceberg_behavior)iceberg3Obj.GetComponent("iceberg_behavior");
			iceberg_behavior_script.SetGoalPoint(icebergwayPoint1.position + new Vector3(UnityEngine.Random.Range(-30, 10), 0, 0));
			iceberg_behavior_script.SetSpeed(UnityEngine.Random.Range(20, 30) * 0.001f);
			iceberg_behavior_script.SetRotation(UnityEngine.Random.Range(-90, 90));
			iceberg_behavior_script.SetScale(UnityEngine.Random.Range(10, 30) * 0.1f);
		}
	}

	/// <summary>
	/// Advances the index before instantiating. With the index at 1 after Awake, the first penguin
	/// comes from PenguinPrefab2 and the second from PenguinPrefab1, and later spawns keep
	/// alternating.
	/// </summary>
	public GameObject CreatePenguin(Vector3 position, Quaternion rotation)
	{
		curPenguinPrefab++;
		if (curPenguinPrefab > numberOfPenguinPrefabs)
		{
			curPenguinPrefab = 1;
		}
		if (curPenguinPrefab == 1)
		{
			return (GameObject)Instantiate(PenguinPrefab1, position, rotation);
		}
		if (curPenguinPrefab == 2)
		{
			return (GameObject)Instantiate(PenguinPrefab2, position, rotation);
		}
		if (curPenguinPrefab == 3)
		{
			return (GameObject)Instantiate(PenguinPrefab3, position, rotation);
		}
		if (curPenguinPrefab == 4)
		{
			return (GameObject)Instantiate(PenguinPrefab4, position, rotation);
		}
		return null;
	}

	/// <summary>
	/// Leaves the main menu: hides the slideshow, titles and menu buttons, shows the back button
	/// and hands over to the level select controller, while isSelectingLevel stops the squawk.
	/// </summary>
	public void StartSelectingLevel()
	{
		slideShowGUIs.SetActiveRecursively(false);
		isSelectingLevel = true;
		backButton.enabled = true;
		playButton.enabled = false;
		quitButton.enabled = false;
		instructionsButton.enabled = false;
		PenguinTitle.enabled = false;
		RaceTitle.enabled = false;
		levelSelectControllerScript.StartSelectingLevels();
	}

	/// <summary>
	/// Steps back one screen, decided by whether the penguin-select GUIs are active: from level
	/// select to the main menu, or from penguin select back to level select.
	/// </summary>
	public void GoBackOneScreen()
	{
		if (!selectAPenguinGUIs.active)
		{
			isSelectingLevel = false;
			playButton.enabled = true;
			quitButton.enabled = true;
			instructionsButton.enabled = true;
			backButton.enabled = false;
			PenguinTitle.enabled = true;
			RaceTitle.enabled = true;
			levelSelectControllerScript.HideLevelSelects();
		}
		else
		{
			// StartSelectingLevel then shows the level select again and keeps the back button
			// enabled.
			selectAPenguinGUIs.SetActiveRecursively(false);
			StartSelectingLevel();
		}
	}
}

/*
 * Drives each scene through the player's path from the title to the ending. Each test opens a
 * scene, feeds timed commands through Do, then asserts on the objects, texts, PlayerPrefs and
 * GameVars the scene leaves behind. Most asserts sit just before or just after a timed event, such
 * as the Play button checked at 2.9 and again at 3.2 seconds of waiting. PlayerPrefs start empty
 * in every test, so a test that needs a saved score, place or flag sets it before Open. Races are
 * ended through RaceToTheSea, which also fails on any printed exception.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of shared/jobs.md, numbered as there.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void Job01_TitleBouncesWalksSquawksDriftsAndShowsItsButtonsAfterThreeSeconds()
	{
		Open("Title_Screen");
		Do("wait 2.9");
		Assert.False(Tex("Play_Button").enabled);
		// The three icebergs are captured now so the last asserts can tell these objects apart
		// from later clones that carry the same names.
		GameObject[] icebergs = Enumerable.Range(1, 3).Select(i => Find("Iceberg_" + i + "(Clone)")).ToArray();
		Do("wait 0.3");
		Assert.True(Tex("Play_Button").enabled && Tex("Help_Button").enabled && Tex("Quit_Button").enabled);
		// At 3.2 seconds the buttons are enabled but still fully transparent; after two more
		// seconds the Quit button's alpha has reached 1.
		Assert.Equal(0f, Tex("Play_Button").color.a);
		Assert.Equal(0.9f, Find("Penguin_Title").transform.position.y, 3);
		Do("wait 2");
		Assert.Equal(1f, Tex("Quit_Button").color.a);
		// Penguin_2 is expected left of centre and Penguin_1 right of it, each between 1 and 1.5
		// units from the middle.
		GameObject first = Find("Penguin_2(Clone)"), second = Find("Penguin_1(Clone)");
		Assert.InRange(first.transform.position.x, -1.5f, -1f);
		Assert.InRange(second.transform.position.x, 1f, 1.5f);
		Assert.NotEqual(0f, Find("Title_Ocean").transform.position.x);
		Do("wait 4");
		Assert.True(first.animation.IsPlaying("turnandsquawk"));
		Assert.True(Find("Title_Controls").GetComponent<Title_Screen_Behavior>().smallPenguinSquawkSound.isPlaying);
		Do("wait 9");
		// A destroyed object tests false, so this checks that Penguin_1 has been removed by now,
		// while a Penguin_2 is found at x 3, compared to zero decimal places.
		Assert.False(second);
		Assert.Equal(3f, GameObject.FindGameObjectsWithTag("Player").Last(p => p.name == "Penguin_2(Clone)").transform.position.x, 0);
		Do("wait 38");
		// After 38 more seconds every captured iceberg has been destroyed, yet three live ones
		// carry the same names, so the icebergs are replaced rather than kept.
		Assert.All(icebergs, iceberg => Assert.False(iceberg));
		Assert.Equal(3, Enumerable.Range(1, 3).Count(i => Find("Iceberg_" + i + "(Clone)")));
	}

	[Fact]
	public void Job02_SlideShowFadesInThenLevelSelectionSlidesInAndStays()
	{
		Open("Title_Screen");
		Do("wait 5.5");
		// At 5.5 seconds the second slide is partway through its fade, with alpha between 0.3 and
		// 0.7, while the third slide has not started.
		Assert.InRange(Tex("Slide_2").color.a, 0.3f, 0.7f);
		Assert.Equal(0f, Tex("Slide_3").color.a);
		Do("wait 15.5");
		// By 21 seconds the slideshow is gone and the level selection has come down to y 0.5; the
		// check 20 seconds later shows that it stays there.
		Assert.Null(Find("Slide_1"));
		Assert.Equal(0.5f, Find("levelSelectGUIs").transform.position.y, 3);
		Do("wait 20");
		Assert.Equal(0.5f, Find("levelSelectGUIs").transform.position.y, 3);

		Open("Title_Screen");
		// Clicking Continue skips the slideshow and lands on the same level selection, which also
		// stays put.
		Do("wait 6", "click Continue_Button", "wait 1");
		Assert.Null(Find("Continue_Button"));
		Assert.Equal(0.5f, Find("levelSelectGUIs").transform.position.y, 3);
		Do("wait 20");
		Assert.Equal(0.5f, Find("levelSelectGUIs").transform.position.y, 3);
	}

	[Fact]
	public void Job03_HelpShowsAboutAndInstructionsAndBackStepsOut()
	{
		Open("Title_Screen");
		Do("wait 4", "click Help_Button", "wait 0.5");
		Assert.False(Tex("Play_Button").enabled);
		Assert.True(Tex("About_Button").enabled && Tex("Instructions_Button").enabled && Tex("Help_Back_Button").enabled && Tex("Instructions_Background").enabled);
		// About and Instructions each swap the help buttons for their text. Clicking the
		// background or Back closes the text and brings the buttons back, and a second Back
		// returns to the title buttons.
		Do("click About_Button", "wait 0.5");
		Assert.True(Text("About_Text").enabled);
		Assert.False(Tex("About_Button").enabled);
		Do("click Instructions_Background", "wait 0.5");
		Assert.False(Text("About_Text").enabled);
		Assert.True(Tex("About_Button").enabled);
		Do("click Instructions_Button", "wait 0.5");
		Assert.True(Text("Instructions_Text").enabled);
		Assert.StartsWith("How To Play", Text("Instructions_Text").text);
		Do("click Help_Back_Button", "wait 0.5");
		Assert.False(Text("Instructions_Text").enabled);
		Assert.True(Tex("Instructions_Button").enabled);
		Do("click Help_Back_Button", "wait 0.5");
		Assert.True(Tex("Play_Button").enabled);
		Assert.False(Tex("Instructions_Background").enabled);
	}

	[Fact]
	public void Job04_QuitQuits()
	{
		Open("Title_Screen");
		// This test uses tap instead of click, and the assert reads both the printed line and the
		// host flag that Application.Quit sets.
		Do("wait 3.5", "tap Quit_Button");
		Assert.Contains("Quit", printed);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void Job05_PlaySlidesInLevelsWithScoreAndBestPlaces()
	{
		PlayerPrefs.SetInt("score", 1234);
		PlayerPrefs.SetInt("level_1_place", 2);
		Open("Title_Screen");
		Do("wait 3.5", "click Play_Button", "wait 0.3");
		// 0.3 seconds after Play the panel is still between y 3 and its resting y 0.5; by 0.8
		// seconds it has arrived.
		Assert.InRange(Find("levelSelectGUIs").transform.position.y, 0.6f, 3f);
		Do("wait 0.5");
		Assert.Equal(0.5f, Find("levelSelectGUIs").transform.position.y, 3);
		Assert.Equal("Score: 1234", Text("Score_Text").text);
		Assert.Equal("Level_2", Tex("guiTexture__Level_2_Button").texture.name);
		Assert.Equal("Locked", Tex("guiTexture__Level_3_Button").texture.name);
		// With level 1 at 2nd, level 2 is unlocked but level 3 stays locked, and only level 1 has
		// a place to show.
		Assert.Equal("Get 2nd or better to unlock next level", Text("Message_Text").text);
		Assert.Equal("2nd", Text("guiText__level_1_place").text);
		Assert.False(Text("guiText__level_2_place").enabled);
	}

	[Fact]
	public void Job06_StorySlidesStepWithNextThenPenguinSelection()
	{
		Open("Title_Screen");
		Do("wait 3.5", "click Play_Button", "wait 1", "click guiTexture__Level_1_Button", "wait 0.5");
		Assert.True(Tex("Level_1_Slide_1").enabled);
		Assert.False(Tex("Level_1_Slide_2").enabled);
		// Each Next shows one more story slide. Penguin selection appears only after the last
		// slide, by which point level 1 is already saved.
		Do("click Next_Button", "wait 0.5");
		Assert.True(Tex("Level_1_Slide_2").enabled);
		Assert.Null(Find("selectAPenguinGUIs"));
		Do("click Next_Button", "wait 0.5");
		Assert.False(Tex("Level_1_Slide_1").enabled || Tex("Level_1_Slide_2").enabled);
		Assert.NotNull(Find("selectAPenguinGUIs"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void Job07_PenguinButtonSavesThePenguinShowsLoadingAndLoadsTheLevel()
	{
		PlayerPrefs.SetInt("level_1_place", 1);
		Open("Title_Screen");
		Do("wait 3.5", "click Play_Button", "wait 1", "click guiTexture__Level_2_Button", "wait 0.5", "click Penguin_2_Button");
		// LoadLevel only prints and records the scene name, so the scene name and the new player
		// are checked after the following wait.
		Assert.True(Text("Loading_Text").enabled);
		Assert.Equal("LoadLevel Level_2", printed.Last());
		Assert.Equal(2, PlayerPrefs.GetInt("penguin"));
		Do("wait 0.1");
		Assert.Equal("Level_2", EngineHost.SceneName);
		Assert.Equal("Penguin_2(Clone)", Player.name);
	}

	[Fact]
	public void Job08_BackGoesFromPenguinsToLevelsToTheTitle()
	{
		PlayerPrefs.SetInt("level_1_place", 1);
		Open("Title_Screen");
		Do("wait 3.5", "click Play_Button", "wait 1", "click guiTexture__Level_2_Button", "wait 0.5");
		Assert.NotNull(Find("selectAPenguinGUIs"));
		// Back from penguin selection removes it and leaves the level panel where it is; a second
		// Back moves the panel up to y 3 and restores the title buttons.
		Do("click Back_Button", "wait 1");
		Assert.Null(Find("selectAPenguinGUIs"));
		Assert.Equal(0.5f, Find("levelSelectGUIs").transform.position.y, 3);
		Assert.False(Tex("Play_Button").enabled);
		Do("click Back_Button", "wait 1");
		Assert.True(Tex("Play_Button").enabled);
		Assert.False(Tex("Back_Button").enabled);
		Assert.Equal(3f, Find("levelSelectGUIs").transform.position.y);
	}

	[Fact]
	public void Job09_AfterARaceTheTitleOpensOnLevelSelectionOnce()
	{
		// The flag opens the title straight on level selection within a second and keeps the title
		// buttons hidden. A second Open shows the normal title, so the flag takes effect once.
		PlayerPrefs.SetInt("just_finished_level", 1);
		Open("Title_Screen");
		Do("wait 1");
		Assert.Equal(0.5f, Find("levelSelectGUIs").transform.position.y, 3);
		Do("wait 3");
		Assert.False(Tex("Play_Button").enabled);
		Open("Title_Screen");
		Do("wait 4");
		Assert.Equal(3f, Find("levelSelectGUIs").transform.position.y);
		Assert.True(Tex("Play_Button").enabled);
	}

	[Fact]
	public void Job10_RaceStartsWithTheChosenPenguinRivalsFadeAndCountdown()
	{
		OpenLevel(1, 2);
		Do("wait 0.1");
		Assert.Equal("Penguin_2(Clone)", Player.name);
		// Level 1 has three penguin rivals; level 3, opened below, has a single elephant seal.
		Assert.Equal(new[] { "Penguin_Rival(Clone)", "Penguin_Rival(Clone)", "Penguin_Rival(Clone)" }, Rivals.Select(r => r.name));
		Assert.NotNull(Find("Fade_From_White(Clone)"));
		// At 4.3 seconds the level text shows and Ready does not; by 7.8 seconds all the countdown
		// texts are on.
		Do("wait 4.2");
		Assert.Equal("Level 1", Text("Level_Text").text);
		Assert.True(Text("Level_Text").enabled);
		Assert.False(Text("Ready_Text").enabled);
		Do("wait 3.5");
		Assert.True(Text("Ready_Text").enabled && Text("Set_Text").enabled && Text("Go_Text").enabled && Text("Go_Text_Highlight").enabled);
		WaitUntil(() => Player.transform.position.z > 100);
		// Doubling x, rounding and halving snaps each rival to the nearest half unit, e.g. 1.38
		// becomes 2.76, then 3, then 1.5. The rivals are thus expected on lanes -1.5, 0 and 1.5.
		Assert.Equal(new[] { -1.5f, 0, 1.5f }, Rivals.Select(r => (float)System.Math.Round(r.transform.position.x * 2) / 2).OrderBy(x => x));

		OpenLevel(3);
		Do("wait 0.1");
		Assert.Equal("Elephant_Seal(Clone)", Assert.Single(Rivals).name);
	}

	[Fact]
	public void Job11_RacingSquawksJumpsCountsWaypointsAndFishSplashesFloatsAndTurnsBack()
	{
		OpenLevel(1);
		Penguin_controller_script_v5 penguin = Player.GetComponent<Penguin_controller_script_v5>();
		// The squawk plays during the intro, then the mode moves through beginning to normal
		// racing, where the player's upward speed is above 4.
		WaitUntil(() => penguin.penguinSquawkSound.isPlaying, 5);
		Assert.Equal(GameVars.levelIntro, GameVars.gameMode);
		WaitUntil(() => GameVars.gameMode == GameVars.isBeginning);
		Assert.True(Player.animation.IsPlaying("walk"));
		WaitUntil(() => GameVars.gameMode == GameVars.isNormalRacing);
		Assert.True(Player.GetComponent<Rigidbody>().velocity.y > 4);
		RaceToTheSea();
		// After the finish the next waypoint is 11, all three fish of level 1 have been collected,
		// the jump is 10 to 30 long and a splash exists.
		Assert.Equal(11, penguin.GetNextwayPoint());
		Assert.Equal(3, GameVars.collectedFish);
		Assert.InRange(GameVars.distanceOfJump, 10, 30);
		Assert.NotNull(Find("Splash(Clone)"));
		// Twelve seconds later the penguin floats about 10 below zero, faces back along -z and
		// plays squawk or idle2.
		Do("wait 12");
		Assert.InRange(Player.transform.position.y, -11f, -9f);
		Assert.True(Player.transform.forward.z < -0.9f);
		Assert.True(Player.animation.IsPlaying("squawk") || Player.animation.IsPlaying("idle2"));
	}

	[Fact]
	public void Job12_RivalsRaceToTheSeaAndCountAsFinishedBeforeTheSlowPlayer()
	{
		OpenLevel(1);
		WaitUntil(() => GameVars.gameMode == GameVars.isNormalRacing);
		// Holding the steer at 1 drives the player into a crash. Releasing it lets the race go on
		// while the three rivals finish first, so the player ends 4th and every rival has sunk
		// below y -8.
		Do("steer 1");
		WaitUntil(() => GameVars.gameMode == GameVars.isCrashed);
		Do("steer 0");
		WaitUntil(() => GameVars.enemiesFinished == 3);
		Assert.NotEqual(GameVars.isEndJumping, GameVars.gameMode);
		RaceToTheSea();
		Assert.Equal(4, GameVars.place);
		Assert.All(Rivals, rival => Assert.True(rival.transform.position.y < -8));
	}

	[Fact]
	public void Job13_RaceDisplayShowsTimeFishPlaceAndTheBobbingJumpDistance()
	{
		OpenLevel(1);
		WaitUntil(() => GameVars.levelHasStarted);
		Do("wait 5.1");
		// Five seconds after the level starts, the clock reads 0:05.
		Assert.Equal("0:05", Text("Time_Text").text);
		Assert.Matches("^(1st|2nd|3rd|4th)/4$", Text("Place_Text").text);
		WaitUntil(() => Text("Place_Highlight").enabled, 30);
		WaitUntil(() => GameVars.collectedFish == 1);
		Do("wait 0.1");
		Assert.Equal("1", Text("GUI_fish").text);
		// While the end jump is at least 5 long, the distance text follows it and is away from y
		// 0.7. Once the race is finished the text rests at 0.7, and the highlights copy the
		// distance and the time.
		WaitUntil(() => GameVars.gameMode == GameVars.isEndJumping && GameVars.distanceOfJump >= 5);
		Do("wait 0.1");
		Assert.Equal(GameVars.distanceOfJump + "m", Text("Distance_Text").text);
		Assert.True(System.Math.Abs(Find("Distance_Text").transform.position.y - 0.7f) > 1e-4);
		RaceToTheSea();
		Do("wait 0.1");
		Assert.Equal(GameVars.distanceOfJump + "m", Text("Distance_Highlight").text);
		Assert.Equal(Text("Time_Text").text, Text("Time_Highlight").text);
		Assert.Equal(0.7f, Find("Distance_Text").transform.position.y, 4);
		Assert.Equal("1st/4", Text("Place_Text").text);
	}

	[Fact]
	public void Job14_PauseFreezesTheRaceAndItsMenuResumesRestartsOrLeaves()
	{
		OpenLevel(1);
		WaitUntil(() => GameVars.gameMode == GameVars.isNormalRacing);
		// Pausing sets timeScale to 0 and moves the menu to x 0.5, and the player's z then stays
		// exactly the same across a further second.
		Do("click Pause_Button", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.5f, Find("Pause_Menu").transform.position.x, 3);
		float z = Player.transform.position.z;
		Do("wait 1");
		Assert.Equal(z, Player.transform.position.z);
		Do("click Resume_Button", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-0.5f, Find("Pause_Menu").transform.position.x, 3);
		Assert.True(Tex("Pause_Button").enabled);
		// Losing focus also pauses. Restart puts timeScale back to 1 and unpauses audio in the
		// same command that requests the load.
		Do("focus 0", "wait 0.5");
		Assert.Equal(0, Time.timeScale);
		Do("click Restart_Button");
		Assert.Equal("LoadLevel Level_1", printed.Last());
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Do("wait 0.1");
		WaitUntil(() => GameVars.gameMode == GameVars.isNormalRacing);
		// Main menu from the pause shows loading, loads the title and sets just_finished_level, so
		// the title then opens on level selection as in Job09.
		Do("click Pause_Button", "wait 0.5", "click Main_Menu_Button");
		Assert.True(Text("Pause_Loading_Text").enabled);
		Assert.Equal("LoadLevel Title_Screen", printed.Last());
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("just_finished_level"));
	}

	[Fact]
	public void Job15_ResultsCountThePointsAndContinueSavesThePlaceAndScore()
	{
		PlayerPrefs.SetInt("score", 100);
		OpenLevel(1);
		RaceToResults();
		// Time points are ten per whole second under 120, e.g. a 35.4 second race floors to 35 and
		// gives 850. The two 300s are the 1st-place points and the three fish at 100 each.
		int time = (120 - Mathf.FloorToInt(GameVars.endTimeOfRace - GameVars.startTimeOfRace)) * 10;
		int total = time + (int)GameVars.distanceOfJump + 300 + 300;
		Assert.Equal("You Got\n1st Place!", Text("Level_Complete_Text").text);
		Do("wait 1");
		Assert.Equal(total.ToString(), Text("Total_Points").text);
		Do("click End_Continue_Button");
		// Continue saves the place and adds the total to the stored 100 before loading the buy
		// screen.
		Assert.Equal("LoadLevel buy_screen", printed.Last());
		Assert.Equal(1, PlayerPrefs.GetInt("level_1_place"));
		Assert.Equal(100 + total, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void Job16_BuyOpensTheStoreAndNextReturnsToTheTitle()
	{
		Open("buy_screen");
		Do("wait 0.1", "click Buy_Button");
		// Buy only prints an https address through OpenURL; Next then shows loading and loads the
		// title.
		Assert.StartsWith("OpenURL https://", printed.Last());
		Do("click Buy_Next_Button");
		Assert.True(Text("Buy_Loading_Text").enabled);
		Assert.Equal("LoadLevel Title_Screen", printed.Last());
	}

	[Fact]
	public void Job17_EndingSquawksDriftsFadesInTheBubblesAndWhiteThenTheTitle()
	{
		Open("Ending");
		end_level_controls ending = Find("End_Controls").GetComponent<end_level_controls>();
		Do("wait 6.1");
		// By 6.1 seconds the seal's iceberg has moved left of x 2 and the seal's bubble is opaque,
		// while the penguins' bubble is still fading in.
		Assert.True(ending.sealIceberg.transform.position.x < 2);
		Assert.Equal(1f, ending.elephantSealDialogueBubble.renderer.material.color.a);
		Assert.True(ending.penguinsDialogueBubble.renderer.material.color.a < 1);
		WaitUntil(() => ending.penguinsDialogueBubble.renderer.material.color.a == 1, 3);
		WaitUntil(() => ending.characters[2].animation.IsPlaying("squawk"), 5);
		// The white background appears before the title has been loaded, and the load follows
		// within 1.1 seconds.
		WaitUntil(() => ending.whiteBackground.enabled, 13);
		Assert.DoesNotContain("LoadLevel Title_Screen", printed);
		Do("wait 1.1");
		Assert.Equal("LoadLevel Title_Screen", printed.Last());
	}
}

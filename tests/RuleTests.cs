/*
 * Checks single rules and their edge cases by writing PlayerPrefs or GameVars straight into a
 * running scene and reading the texts and values that result. Several tests loop over tuples of
 * inputs and expected outputs, opening the scene afresh for each case. PlayerPrefs are not cleared
 * between cases, so each case sets the keys it depends on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, listed at the end of shared/jobs.md, and their branches.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Waiting 3.5 seconds lets the Play button become enabled before the click, and the extra
	/// second lets the panel arrive.
	/// </summary>
	void OpenLevelSelection()
	{
		Open("Title_Screen");
		Do("wait 3.5", "click Play_Button", "wait 1");
	}

	[Fact]
	public void LevelsUnlockAfterFirstOrSecondAndShowTheirBestPlaces()
	{
		// A 3rd place on level 1 keeps level 2 locked, and clicking it opens no penguin selection.
		// After 1st and 2nd, level 3 opens and the message becomes a single space, while a 4th
		// place is still shown.
		PlayerPrefs.SetInt("level_1_place", 3);
		OpenLevelSelection();
		Assert.Equal("Locked", Tex("guiTexture__Level_2_Button").texture.name);
		Assert.Equal("Get 2nd or better to unlock next level", Text("Message_Text").text);
		Assert.Equal("3rd", Text("guiText__level_1_place").text);
		Do("click guiTexture__Level_2_Button", "wait 0.5");
		Assert.Null(Find("selectAPenguinGUIs"));

		PlayerPrefs.SetInt("level_1_place", 1);
		PlayerPrefs.SetInt("level_2_place", 2);
		PlayerPrefs.SetInt("level_3_place", 4);
		OpenLevelSelection();
		Assert.Equal("Level_3", Tex("guiTexture__Level_3_Button").texture.name);
		Assert.Equal(" ", Text("Message_Text").text);
		Assert.Equal(new[] { "1st", "2nd", "4th" }, Enumerable.Range(1, 3).Select(i => Text("guiText__level_" + i + "_place").text));
	}

	[Fact]
	public void PointsForTimeFloorAtZeroAndPlaceAndFishAddUpAndRestartPlaysAgain()
	{
		// start, end, place, fish: time points, place word, place points, total
		var cases = new[] { (10f, 35.9f, 3, 2, "950", "3rd Place", "100", "1262"), (0f, 130f, 4, 0, "0", "4th Place", "0", "12"), (0f, 61f, 2, 1, "590", "2nd Place", "200", "902") };
		// In the first case, 35.9 - 10 floors to 25 and (120 - 25) * 10 = 950, then 950 + 100 +
		// 200 fish + 12 distance = 1262. The 130 second race gives negative time points, shown as
		// 0, so its total is just the 12.
		foreach (var (start, end, place, fish, timePoints, word, placePoints, total) in cases)
		{
			OpenLevel(2);
			Do("wait 0.1");
			GameVars.startTimeOfRace = start;
			GameVars.endTimeOfRace = end;
			GameVars.place = place;
			GameVars.collectedFish = fish;
			GameVars.distanceOfJump = 12;
			// Enabling endGUI after setting the values starts the result display; the partial
			// points are read after 1 second and the total after 8.
			Find("Level_Controls").GetComponent<level_behavior>().endGUI.active = true;
			Do("wait 1");
			Assert.Equal(timePoints, Text("Time_Points").text);
			Assert.Equal(word, Text("Place_Label").text);
			Assert.Equal(placePoints, Text("Place_Points").text);
			Assert.Equal((fish * 100).ToString(), Text("Fish_Points").text);
			Do("wait 7");
			Assert.Equal(total, Text("Total_Points").text);
		}
		Do("click End_Restart_Button");
		Assert.Equal("LoadLevel Level_2", printed.Last());
	}

	[Fact]
	public void ContinueKeepsTheScoreAndTheFirstOrABetterPlaceButNotAWorseOne()
	{
		// stored place, this race's place: the place and score kept
		foreach (var (stored, place, kept, score) in new[] { (0, 3, 3, 600), (3, 2, 2, 600), (2, 3, 2, 600) })
		{
			// A stored 0 takes the race's 3rd, a better 2nd replaces a stored 3rd, and a worse 3rd
			// leaves a stored 2nd; the 100 points join the 500 in every case.
			PlayerPrefs.SetInt("level_1_place", stored);
			PlayerPrefs.SetInt("score", 500);
			OpenLevel(1);
			Do("wait 0.3");
			GameVars.place = place;
			GameVars.pointsFromLevel = 100;
			// The button is enabled by hand so Continue can be clicked without racing.
			Tex("End_Continue_Button").enabled = true;
			Do("click End_Continue_Button");
			Assert.Equal(kept, PlayerPrefs.GetInt("level_1_place"));
			Assert.Equal(score, PlayerPrefs.GetInt("score"));
		}
	}

	[Fact]
	public void RacersOnTheSameNextWaypointRankByDistanceToItAndATieLeavesThePlayerBehind()
	{
		OpenLevel(1);
		WaitUntil(() => Player.GetComponent<Penguin_controller_script_v5>().GetNextwayPoint() == 2 && Rivals.All(r => r.GetComponent<Penguin_enemy_controller_script>().GetNextwayPoint() == 2));
		// Pausing first keeps the moved racers where they are put. With rivals at z 35, 30 and 25,
		// the player at 30 ties one rival and ranks behind it, so 3rd; moved to 36, it is 1st.
		Do("click Pause_Button");
		Player.transform.position = new Vector3(0, 0.5f, 30);
		float[] rivalsAt = { 35, 30, 25 };
		for (int i = 0; i < 3; i++)
			Rivals[i].transform.position = new Vector3(0, 0.5f, rivalsAt[i]);
		Do("wait 0.1");
		Assert.Equal("3rd/4", Text("Place_Text").text);
		Player.transform.position = new Vector3(0, 0.5f, 36);
		Do("wait 0.1");
		Assert.Equal("1st/4", Text("Place_Text").text);
	}

	[Fact]
	public void TimesShowAsMinutesAndTwoDigitSeconds()
	{
		OpenLevel(1);
		Do("wait 0.1");
		inGame_GUIs_Behaviors display = Find("In_Game_GUIs").GetComponent<inGame_GUIs_Behaviors>();
		Penguin_controller_script_v5 penguin = Player.GetComponent<Penguin_controller_script_v5>();
		foreach (var (seconds, shown) in new[] { (65.9f, "1:05"), (75.2f, "1:15"), (600f, "10:00") })
		{
			// Seconds are cut rather than rounded, so 65.9 shows 1:05, and minutes take as many
			// digits as needed, as in 10:00. The display and the penguin must agree.
			Assert.Equal(shown, display.MakeTimeString(seconds));
			Assert.Equal(shown, penguin.MakeTimeString(seconds));
		}
	}

	[Fact]
	public void ASecondPressWithinAFifthOfASecondIsIgnored()
	{
		OpenLevelSelection();
		// The second Next follows with no wait, inside a fifth of a second, so only slide 2 shows;
		// a later Next then reaches penguin selection.
		Do("click guiTexture__Level_1_Button", "wait 0.5", "click Next_Button", "click Next_Button", "wait 0.5");
		Assert.True(Tex("Level_1_Slide_2").enabled);
		Assert.Null(Find("selectAPenguinGUIs"));
		Do("click Next_Button", "wait 0.5");
		Assert.NotNull(Find("selectAPenguinGUIs"));
	}

	[Fact]
	public void SteeringFollowsTheAxisAndTiltOnlyWhenTheAxisIsZero()
	{
		OpenLevel(1);
		WaitUntil(() => GameVars.gameMode == GameVars.isNormalRacing);
		Rigidbody body = Player.GetComponent<Rigidbody>();
		// Each step waits 0.3 seconds. Tilt raises the rightward speed by more than 1 on top of
		// the axis, and returning the axis to 0 lowers it by more than 1.
		Do("wait 1", "steer 1", "wait 0.3");
		float right = body.velocity.x;
		Assert.True(right > 1);
		Do("tilt 1", "wait 0.3");
		float both = body.velocity.x;
		Assert.True(both > right + 1);
		Do("steer 0", "wait 0.3");
		Assert.True(body.velocity.x < both - 1);
	}

	[Fact]
	public void ACrashResetsAtTheLastWaypointReachedAndAPitOnAPitLevelResetsAtTheStart()
	{
		OpenLevel(1);
		Penguin_controller_script_v5 penguin = Player.GetComponent<Penguin_controller_script_v5>();
		WaitUntil(() => GameVars.gameMode == GameVars.isNormalRacing);
		Do("steer 1");
		WaitUntil(() => GameVars.gameMode == GameVars.isCrashed);
		// A crash leaves the player almost still. The reset centres it on x at 20 units of z per
		// waypoint reached, e.g. waypoint 3 reached gives z 60.
		Assert.True(Player.GetComponent<Rigidbody>().velocity.magnitude < 2);
		Do("steer 0");
		int reached = penguin.GetNextwayPoint() - 1;
		WaitUntil(() => GameVars.gameMode == GameVars.isBeginning, 3);
		Assert.InRange(Player.transform.position.x, -0.5f, 0.5f);
		Assert.InRange(Player.transform.position.z, 20 * reached - 0.5f, 20 * reached + 0.5f);

		// A pit trigger 20 wide is added at z 30. On level 2 the reset is at the start, z 0 with
		// waypoint 1 next; on level 1 it is at z 20 with waypoint 2 next.
		foreach (var (level, next, z) in new[] { (2, 1, 0), (1, 2, 20) })
		{
			OpenLevel(level);
			penguin = Player.GetComponent<Penguin_controller_script_v5>();
			GameObject pit = new GameObject("Pit");
			pit.tag = "pitwayPoint";
			pit.transform.position = new Vector3(0, 0, 30);
			BoxCollider box = pit.AddComponent<BoxCollider>();
			box.size = new Vector3(20, 6, 1);
			box.isTrigger = true;
			WaitUntil(() => GameVars.levelHasStarted && GameVars.gameMode == GameVars.isBeginning);
			Assert.Equal(next, penguin.GetNextwayPoint());
			Assert.InRange(Player.transform.position.z, z - 0.5f, z + 0.5f);
		}
	}

	[Fact]
	public void AFishBoostsByAFifthOfABoosterFish()
	{
		OpenLevel(1);
		Rigidbody body = Player.GetComponent<Rigidbody>();
		// The speed is sampled just before each fish is taken: the first fish adds 0.1 to the
		// forward speed, and the third, taken past z 145, adds 0.5, five times as much.
		WaitUntil(() => Player.transform.position.z > 45);
		float before = body.velocity.z;
		WaitUntil(() => GameVars.collectedFish == 1);
		Do("wait 0.1");
		Assert.Equal(0.1f, body.velocity.z - before, 2);
		WaitUntil(() => Player.transform.position.z > 145);
		before = body.velocity.z;
		WaitUntil(() => GameVars.collectedFish == 3);
		Do("wait 0.1");
		Assert.Equal(0.5f, body.velocity.z - before, 2);
		Assert.Equal("3", Text("GUI_fish").text);
	}

	[Fact]
	public void RivalsFinishPastAMissingWaypointNumberOrAOneDigitLastWaypoint()
	{
		OpenLevel(1);
		// Destroying waypoint 5 leaves a gap in the numbering, and the second case moves the
		// last-waypoint tag to waypoint 9; the rivals must still finish in both.
		Object.Destroy(Find("wayPoint5"));
		Do("wait 0.1");
		WaitUntil(() => GameVars.enemiesFinished == 3);

		OpenLevel(1);
		Find("wayPoint10").tag = "wayPoint";
		Find("wayPoint9").tag = "wayPointLast";
		Do("wait 0.1");
		WaitUntil(() => GameVars.enemiesFinished == 3);

		// Waypoint 2 missing from the start.
		OpenLevel(1);
		// With waypoint 2 renamed before the race, the rival script must print nothing during 15
		// seconds.
		Find("wayPoint2").name = "Removed";
		Do("wait 15");
		Assert.DoesNotContain(printed, line => line.StartsWith("Penguin_enemy_controller_script"));
	}
}

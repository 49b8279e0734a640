using UnityEngine;

/// <summary>
/// The race's shared state. The statics are written and read by the racers and the race GUIs; the
/// public fields are set per level on the Level_Controls object (tag levelControlTag).
/// </summary>
[System.Serializable]
public class GameVars : MonoBehaviour
{
	// Race modes, the same numbers the rivals' script keeps privately.
	public static int levelIntro = -1;
	public static int isBeginning = 0;
	public static int isEndJumping = 2;
	public static int isFinished = 3;
	public static int isCrashed = 4;
	public static int isNormalRacing = 6;

	public static int gameMode = levelIntro;
	public static float startTimeOfRace;
	public static float endTimeOfRace;
	public static float distanceOfJump;
	public static bool levelHasStarted;
	public static int collectedFish;
	public static int enemiesFinished;
	public static int place;
	public static int levelNumber;
	public static int characterChosen;
	public static int score;
	public static int pointsFromLevel;
	// The three rivals level_behavior makes.
	public static int numberOfEnemies = 3;

	public bool pitLevel;
	public bool lastLevel;
	public bool cliffLevel;
	// On a pit level, a restart before this waypoint goes back to the start.
	public int penguinCanResetAfterWaypoint;
}

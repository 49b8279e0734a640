/*
 * Drives the results screen shown after a race. Start hides this object and every label and button
 * and records each label's resting position; once the object is active, OnGUI computes the level's
 * points on its first pass, stores the sum in GameVars.pointsFromLevel, and then, from the seconds
 * elapsed since that pass, fades in the background, slides the labels in row by row, counts the
 * points into the total, plays the end theme and reveals the buttons. StopAudio is called by the
 * continue and restart buttons before they load another scene.
 */
using UnityEngine;

public class end_GUI_Behaviors : MonoBehaviour {

	
	public AudioSource endThemeSound;
	public AudioListener audioListener;
	
	public GUITexture whiteBackgroundGUI;
	private float whiteBackgroundGUIAlpha;
	
	public GUIText levelCompleteTextGUI;
	private Vector3 levelCompleteTextPosition;
	
	public GUIText timeTextGUI;
	private Vector3 timeTextPosition;
	
	public GUIText timePointsTextGUI;
	private Vector3 timePointsTextPosition;
	
	public GUIText distanceTextGUI;
	private Vector3 distanceTextPosition;
	
	public GUIText distancePointsTextGUI;
	private Vector3 distancePointsTextPosition;
	
	public GUIText placeTextGUI;
	private Vector3 placeTextPosition;
	
	public GUIText placePointsTextGUI;
	private Vector3 placePointsTextPosition;
	
	public GUIText fishTextGUI;
	private Vector3 fishTextPosition;
	
	public GUIText fishPointsTextGUI;
	private Vector3 fishPointsTextPosition;
	
	public GUIText totalTextGUI;
	private Vector3 totalTextPosition;
	
	public GUIText totalPointsTextGUI;
	private Vector3 totalPointsTextPosition;
	
	
	public GUITexture restartButton;
	public GUITexture continueButton;
	public GUIText loadingGUIText;
	public GUITexture pauseButton;
	
	/// <summary>
	/// Zero means the results have not been computed yet; OnGUI sets it on its first active pass
	/// and every animation below is timed from it.
	/// </summary>
	private float startTime;
	
	private int timePoints;
	private int curTimePoints;
	
	private int distancePoints;
	private int curDistancePoints;
	
	private int placePoints;
	private int curPlacePoints;
	
	private int fishPoints;
	private int curFishPoints;
	
	private int totalPoints;
	private int curTotalPoints;
	
	private bool playedEndTheme;

	private GameVars gameVarsScript;

	
	// Use this for initialization
	void Start () {
		
		gameVarsScript = (GameVars)GameObject.FindWithTag("levelControlTag").GetComponent("GameVars");
		
		// OnGUI does nothing while the object is inactive, so the results sequence waits until it
		// is switched on.
		this.gameObject.active = false;
		startTime = 0;
		playedEndTheme = false;
		
		// shut off gui
		whiteBackgroundGUI.enabled = false;
		levelCompleteTextGUI.enabled = false;
		
		
		timeTextGUI.enabled = false;
		
		timePointsTextGUI.enabled = false;	
		
		distanceTextGUI.enabled = false;
		
		distancePointsTextGUI.enabled = false;
		
		placeTextGUI.enabled = false;
		
		placePointsTextGUI.enabled = false;
		
		fishTextGUI.enabled = false;
		
		fishPointsTextGUI.enabled = false;
		
		totalTextGUI.enabled = false;
		
		totalPointsTextGUI.enabled = false;
		
		restartButton.enabled = false;
		
		continueButton.enabled = false;
		
		loadingGUIText.enabled = false;
		
		levelCompleteTextPosition = levelCompleteTextGUI.transform.position;
		timeTextPosition = timeTextGUI.transform.position;
		timePointsTextPosition = timePointsTextGUI.transform.position;
		
		distanceTextPosition = distanceTextGUI.transform.position;
		distancePointsTextPosition = distancePointsTextGUI.transform.position;
		
		placeTextPosition = placeTextGUI.transform.position;
		placePointsTextPosition = placePointsTextGUI.transform.position;
		
		fishTextPosition = fishTextGUI.transform.position;
		fishPointsTextPosition = fishPointsTextGUI.transform.position;
		
		totalTextPosition = totalTextGUI.transform.position;
		totalPointsTextPosition = totalPointsTextGUI.transform.position;
		
		// The background is scaled up, and its design-time alpha is kept as the target of the fade
		// in OnGUI.
		whiteBackgroundGUI.transform.localScale = new Vector3(2,2,0);
		whiteBackgroundGUIAlpha = whiteBackgroundGUI.color.a;
	}
	
	void OnGUI () {
		if(this.gameObject.active == true) {
			// start of end level screen
			if(startTime == 0) {
				
				// Hiding the pause button stops the pause menu from being opened over the results.
				pauseButton.enabled = false;
				
				this.startTime = Time.time;
				
				// calculate points
				this.timePoints = (120 - Mathf.FloorToInt(GameVars.endTimeOfRace - GameVars.startTimeOfRace)) * 10;
				// Each second under 120 is worth 10 points: a race of 75.6 s floors to 75, giving
				// (120 - 75) * 10 = 450; races over 120 s would go negative and are clamped to 0.
				if(timePoints < 0) {
					timePoints = 0;
				}
				curTimePoints = timePoints;
				
				this.distancePoints = (int)GameVars.distanceOfJump;
				this.curDistancePoints = distancePoints;
				
				// Better places earn more: with 5 enemies, 2nd place gives (5 + 1 - 2) * 100 = 400
				// and 6th, the last, gives 100.
				this.placePoints = (GameVars.numberOfEnemies + 1 - GameVars.place) * 100;
				this.curPlacePoints = placePoints;
				
				this.fishPoints = GameVars.collectedFish * 100;
				this.curFishPoints = fishPoints;
				
				this.curTotalPoints = 0;
				this.totalPoints = timePoints + distancePoints + placePoints + fishPoints;
				// The continue button adds this to the level controller's score when it saves the
				// total.
				GameVars.pointsFromLevel = totalPoints;
				
				// guitext
				timePointsTextGUI.text = string.Empty + timePoints;
				distancePointsTextGUI.text = string.Empty + distancePoints;
				// Places other than 1 to 3 take a plain "th" suffix, so 4 reads "4th Place"; the
				// title label reuses this text.
				if(GameVars.place == 1) {
					placeTextGUI.text = "1st Place";
				} else if (GameVars.place == 2) {
					placeTextGUI.text = "2nd Place";
				} else if (GameVars.place == 3) {
					placeTextGUI.text = "3rd Place";
				}else {
					placeTextGUI.text = GameVars.place + "th Place";
				}
				
				levelCompleteTextGUI.text = "You Got" + "\n" + placeTextGUI.text + "!";
				
				placePointsTextGUI.text = string.Empty + placePoints;
				fishPointsTextGUI.text = string.Empty + fishPoints;
				// The total label starts at 0 because the total counts up from nothing later.
				totalPointsTextGUI.text = string.Empty + curTotalPoints;
				
				// enable gui after we calculate text
				whiteBackgroundGUI.enabled = true;
				levelCompleteTextGUI.enabled = true;
				
				timeTextGUI.enabled = true;
				
				timePointsTextGUI.enabled = true;
				
				distanceTextGUI.enabled = true;
				
				distancePointsTextGUI.enabled = true;
				
				placeTextGUI.enabled = true;
				
				placePointsTextGUI.enabled = true;
				
				fishTextGUI.enabled = true;
				
				fishPointsTextGUI.enabled = true;
				
				totalTextGUI.enabled = true;
				
				totalPointsTextGUI.enabled = true;
			}
			
			// end of starting of end level screen
			
			// transitions
			float newAlpha = Mathf.Lerp( 0, whiteBackgroundGUIAlpha, Time.time - startTime - 1 );
			// Lerp clamps its factor to 0..1, so with the one-second offset the background stays
			// clear for the first second and reaches its original alpha at two seconds.
			var tempColor = whiteBackgroundGUI.color;
			tempColor.a = newAlpha;
			whiteBackgroundGUI.color = tempColor;
			
			// Each row starts 5 units right of its recorded position and slides home over one
			// second; the offsets stagger the rows by half a second, from the title at 1 s to the
			// total at 3.5 s.
			levelCompleteTextGUI.transform.position = Vector3.Lerp( new Vector3(levelCompleteTextPosition.x + 5, levelCompleteTextPosition.y, levelCompleteTextPosition.z), levelCompleteTextPosition, Time.time - startTime - 1 );
		
			timeTextGUI.transform.position = Vector3.Lerp( new Vector3(timeTextPosition.x + 5, timeTextPosition.y, timeTextPosition.z), timeTextPosition, Time.time - startTime - 1.5f);
		
			timePointsTextGUI.transform.position = Vector3.Lerp( new Vector3(timePointsTextPosition.x + 5, timePointsTextPosition.y, timePointsTextPosition.z), timePointsTextPosition, Time.time - startTime - 1.5f);
			
			
			distanceTextGUI.transform.position = Vector3.Lerp( new Vector3(distanceTextPosition.x + 5, distanceTextPosition.y, distanceTextPosition.z), distanceTextPosition, Time.time - startTime - 2);
		
			distancePointsTextGUI.transform.position = Vector3.Lerp( new Vector3(distancePointsTextPosition.x + 5, distancePointsTextPosition.y, distancePointsTextPosition.z), distancePointsTextPosition, Time.time - startTime - 2);
			
			placeTextGUI.transform.position = Vector3.Lerp( new Vector3(placeTextPosition.x + 5, placeTextPosition.y, placeTextPosition.z), placeTextPosition, Time.time - startTime - 2.5f);
		
			placePointsTextGUI.transform.position = Vector3.Lerp( new Vector3(placePointsTextPosition.x + 5, placePointsTextPosition.y, placePointsTextPosition.z), placePointsTextPosition, Time.time - startTime - 2.5f);
			
			fishTextGUI.transform.position = Vector3.Lerp( new Vector3(fishTextPosition.x + 5, fishTextPosition.y, fishTextPosition.z), fishTextPosition, Time.time - startTime - 3);
		
			fishPointsTextGUI.transform.position = Vector3.Lerp( new Vector3(fishPointsTextPosition.x + 5, fishPointsTextPosition.y, fishPointsTextPosition.z), fishPointsTextPosition, Time.time - startTime - 3);
			
			totalTextGUI.transform.position = Vector3.Lerp( new Vector3(totalTextPosition.x + 5, totalTextPosition.y, totalTextPosition.z), totalTextPosition, Time.time - startTime - 3.5f);
		
			totalPointsTextGUI.transform.position = Vector3.Lerp( new Vector3(totalPointsTextPosition.x + 5, totalPointsTextPosition.y, totalPointsTextPosition.z), totalPointsTextPosition, Time.time - startTime - 3.5f);
			
			
			// From 5.5 s the factor (elapsed - 5.5) * 0.5 runs 0 to 1 over two seconds, so each
			// category counts down to 0 by 7.5 s while the total counts up; at 6.5 s, 450 time
			// points show as 225.
			curTimePoints = Mathf.FloorToInt(Mathf.Lerp(timePoints,0,(Time.time - startTime - 5.5f) * .5f));
			curDistancePoints = Mathf.FloorToInt(Mathf.Lerp(distancePoints,0,(Time.time - startTime - 5.5f) * .5f));
			curPlacePoints = Mathf.FloorToInt(Mathf.Lerp(placePoints,0,(Time.time - startTime - 5.5f) * .5f));
			curFishPoints = Mathf.FloorToInt(Mathf.Lerp(fishPoints,0,(Time.time - startTime - 5.5f) * .5f));
			curTotalPoints = Mathf.FloorToInt(Mathf.Lerp(0,totalPoints,(Time.time - startTime - 5.5f) * .5f));
			
			timePointsTextGUI.text = string.Empty + curTimePoints;
			distancePointsTextGUI.text = string.Empty + curDistancePoints;
			placePointsTextGUI.text = string.Empty + curPlacePoints;
			fishPointsTextGUI.text = string.Empty + curFishPoints;
			totalPointsTextGUI.text = string.Empty + curTotalPoints;
			
			// The continue button fades in between 5 and 6 s and the restart button between 7 and
			// 8 s.
			float buttonAlpha = Mathf.Lerp( 0, 1, Time.time - startTime - 7);
			var buttonTempColor = restartButton.color;
			buttonTempColor.a = buttonAlpha;
			restartButton.color = buttonTempColor;
			
			buttonAlpha = Mathf.Lerp( 0, 1, Time.time - startTime - 5);
			buttonTempColor = continueButton.color;
			buttonTempColor.a = buttonAlpha;
			continueButton.color = buttonTempColor;
			
			// The flag makes the theme start once, on the first pass after 3 s, instead of
			// restarting on every call.
			if((Time.time - startTime) > 3 && playedEndTheme == false) {
				endThemeSound.Play();
				playedEndTheme = true;
			}
			
			// Both buttons are enabled together after 7 s, though the continue button is already
			// visible from 6 s.
			if((Time.time - startTime) > 7) {
				restartButton.enabled = true;
				continueButton.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Pauses every sound through the global listener flag, which stays set until code such as
	/// CloseMenu clears it.
	/// </summary>
	public void StopAudio() {
		AudioListener.pause = true;
	}
}

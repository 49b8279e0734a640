using UnityEngine;

/// <summary>
/// Button on the end screen that saves the best placing and score for this level, then loads the
/// shop.
/// </summary>
public class continueButtonBehavior : MonoBehaviour {
	private float lastTimeofButtonPress;
	public GUIText loadingGUIText;
	public end_GUI_Behaviors endGUIControllerScript;
	
	private int totalScore;
	
	private level_behavior levelControlScript;
	
	private GameVars gameVarsScript;
	
	// Use this for initialization
	void Start () {
		gameVarsScript = (GameVars)GameObject.FindWithTag("levelControlTag").GetComponent("GameVars");
	}
	
	// Update is called once per frame
	void Update () {
		if (guiTexture.enabled == true)
		{
			if(Input.touchCount > 0)
			{
				for(var i=0; i<Input.touchCount; i++)
				{
					var touch = Input.GetTouch(i);
			        if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
			        {
			        	DoButtonAction();
				    }
				}
			}
			
			if(Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition))
			{
				DoButtonAction();
			}
		}
	}
	
	public void DoButtonAction()
	{
		// Presses within 0.2 seconds of the last accepted one are ignored, so a touch and a mouse
		// release from the same tap act only once.
		if(Time.time - lastTimeofButtonPress <= .2f) {
			return;
		}
		
		lastTimeofButtonPress = Time.time;
		
		loadingGUIText.enabled = true;
		
		PlayerPrefs.SetInt("just_finished_level", 1);
		
		// get score
		 levelControlScript = (level_behavior)GameObject.Find("Level_Controls").GetComponent("level_behavior");
		 // Adds the points this race earned, which end_GUI_Behaviors sets when the results screen
		 // opens.
		 totalScore = levelControlScript.GetScore() + GameVars.pointsFromLevel;
		
		
		// A stored placing below 1 means none has been saved yet, so the first result is always
		// kept; after that only a better, lower placing overwrites it. The score is always kept.
		if(PlayerPrefs.GetInt("level_"+GameVars.levelNumber+"_place") > GameVars.place || PlayerPrefs.GetInt("level_"+GameVars.levelNumber+"_place") < 1) {
			PlayerPrefs.SetInt("level_"+GameVars.levelNumber+"_place", GameVars.place);
		}
		PlayerPrefs.SetInt("score", totalScore);
		endGUIControllerScript.StopAudio();
		Application.LoadLevel("buy_screen");
		
	}
}

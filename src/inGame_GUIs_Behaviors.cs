using UnityEngine;


[System.Serializable]
public class inGame_GUIs_Behaviors: MonoBehaviour {
	
	private string timeText;
	
	public GUIText GUIdistanceDisplay;
	public GUIText GUItimeDisplay;
	public GUIText GUIdistanceHighlight;
	public GUIText GUItimeHighlight;


    public GUIText GUIFish;
    public GUIText GUIFishHighlight;


	public GUITexture GUITimeBGround;
    public GUITexture GUIFishBGround;

	GameVars gameVarsScript;
	
	
	public void Start (){
		
		// FindWithTag returns null when no object has the tag, and this line would then throw.
		gameVarsScript = (GameVars)GameObject.FindWithTag("levelControlTag").GetComponent("GameVars");
		
		
		
		
		//gui is hidden at first because it is not needed, it is only needed when racing

		GUItimeDisplay.enabled =	false;
		GUIdistanceDisplay.enabled =	false;
		GUIdistanceHighlight.enabled =	false;
		GUItimeHighlight.enabled =	false;
		
		GUITimeBGround.enabled =	false;
		
	}
	
	
	

	
	/// <summary>
	/// While racing the timer counts live from the race start. After finishing or during the end
	/// jump it shows the fixed race length.
	/// </summary>
	public void Update (){
		
		//generates timetext
        if (GameVars.gameMode != GameVars.isFinished && GameVars.gameMode != GameVars.isEndJumping)
            timeText = MakeTimeString(Time.time - GameVars.startTimeOfRace);
        else
            timeText = MakeTimeString(GameVars.endTimeOfRace - GameVars.startTimeOfRace);


		//if has started, display the time display and time box
        if (GameVars.levelHasStarted)
        {
            GUItimeDisplay.enabled = true;

            GUITimeBGround.enabled = true;

            GUItimeDisplay.text = timeText;
        }



        //enable distance display when jumping, makebobbing true
        GUI_textBobbingBehavior bobscript = (GUI_textBobbingBehavior)GUIdistanceDisplay.GetComponent(typeof(GUI_textBobbingBehavior));

        // The distance is rewritten every frame during the end jump, so it follows the live jump
        // value.
        if (GameVars.gameMode == GameVars.isEndJumping)
        {
            GUIdistanceDisplay.enabled = true;

            //generate distance text
            GUIdistanceDisplay.text = GameVars.distanceOfJump + "m";

			// bobbingEnabled is static. It is switched for every bobbing script, but only when the
			// distance display has one.
			if (bobscript != null)
	            GUI_textBobbingBehavior.bobbingEnabled =   true;
        }
			


        //when it is done, do the highlights and end time
        if (GameVars.gameMode == GameVars.isFinished)
        { 
            //generate distancetext, copy to the distance dislay and the highlites
			
            GUIdistanceDisplay.text = GameVars.distanceOfJump + "m";
			
			
            // Highlights copy the displays' current text, freezing the final values. The time text
            // is only refreshed while levelHasStarted is true.
            GUIdistanceHighlight.text = GUIdistanceDisplay.text;

            GUItimeHighlight.text = GUItimeDisplay.text;

            //enable the highlights
            GUIdistanceHighlight.enabled = true;
            GUItimeHighlight.enabled = true;


			if (bobscript != null)
	            GUI_textBobbingBehavior.bobbingEnabled =   false;
        }
			
	}
	
	public float timeBoxWidth = 100;
	public float timeBoxHeight = 75;
	
	public float fishBoxWidth = 100;
	public float fishBoxHeight = 50;
	
	
	public float distBoxWidth = 100;
	public float distBoxHeight = 100;
	public float distBoxTop = 150;
	
	
	
	/// <summary>
	/// Fractions of a second are dropped. For example, 125.7 gives 2 minutes and 5 seconds, shown
	/// as "2:05".
	/// </summary>
	public string MakeTimeString (float theTime){
		
		//get minutes of timer
		int minutes = Mathf.FloorToInt(theTime / 60) ;
		
		//keep only seconds
		int seconds = (int)(theTime - minutes * 60);
		
		string displayString = "";
					
		//if <10 seconds, add the 0
		if (seconds<10)
			displayString = "" + minutes + ":0" +seconds;
		else
			displayString = string.Empty + minutes + ":" +seconds;
		
		
		return displayString;
	}
}

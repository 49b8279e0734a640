/*
 * Restart button on the results screen: after a 0.2 s debounce it unfreezes time, shows the
 * loading text, pauses audio through the results controller and reloads the current level, e.g.
 * "Level_3" when GameVars.levelNumber is 3.
 */
using UnityEngine;

public class restartButtonBehavior : MonoBehaviour {
	
	private float lastTimeofButtonPress;
	public GUIText loadingGUIText;
	public end_GUI_Behaviors endGUIControllerScript;
	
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
		if(Time.time - lastTimeofButtonPress <= .2f) {
			return;
		}
		
		lastTimeofButtonPress = Time.time;
		// timeScale is global and survives the scene load, so it is reset to keep the level from
		// starting paused.
		Time.timeScale = 1;
		loadingGUIText.enabled = true;
		endGUIControllerScript.StopAudio();
		Application.LoadLevel("Level_"+GameVars.levelNumber);
	}
}

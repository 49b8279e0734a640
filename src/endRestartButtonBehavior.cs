using UnityEngine;

/// <summary>
/// End-screen button that reloads the current level.
/// </summary>
public class endRestartButtonBehavior : MonoBehaviour {
	
	private float lastTimeofButtonPress;
	public GUIText loadingGUIText;
	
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
		// Ignores repeat presses within 0.2 seconds.
		if(Time.time - lastTimeofButtonPress <= .2f) {
			return;
		}
		
		lastTimeofButtonPress = Time.time;
		// Time scale and sound are reset before loading so the reloaded level does not start frozen
		// or silent.
		Time.timeScale = 1;
		AudioListener.pause = false;
		loadingGUIText.enabled = true;
		Application.LoadLevel("Level_"+GameVars.levelNumber);
	}
}

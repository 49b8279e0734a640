using UnityEngine;

/// <summary>
/// Button that returns to the title screen.
/// </summary>
public class mainMenuButtonBehavior : MonoBehaviour {
	
	private float lastTimeofButtonPress;
	public GUIText loadingGUIText;
	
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
		// Restores normal time and sound in case the game was paused when the menu was opened.
		Time.timeScale = 1;
		AudioListener.pause = false;
		loadingGUIText.enabled = true;
		PlayerPrefs.SetInt("just_finished_level", 1);
		Application.LoadLevel("Title_Screen");
	}
}

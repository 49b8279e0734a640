/*
 * Resume button in the pause menu: a tap or click, at most one per 0.2 s, restores time and tells
 * the pauseMenuBehavior on the linked pauseMenu object to slide closed.
 */
using UnityEngine;

public class resumeButtonBehavior : MonoBehaviour {
	
	private float lastTimeofButtonPress;
	public GameObject pauseMenu;
	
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
		Time.timeScale = 1;
		pauseMenuBehavior behaviorScript = (pauseMenuBehavior)pauseMenu.GetComponent("pauseMenuBehavior");
		// CloseMenu also unpauses audio and brings the pause button back.
		behaviorScript.CloseMenu();
	}
}

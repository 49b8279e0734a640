/*
 * Fades the pause button in and opens the pause menu when it is tapped or clicked. The menu hides
 * it with DisableButton and brings it back through the EnableButton coroutine, which restarts the
 * fade from transparent.
 */
using UnityEngine;
using System.Collections;

public class pauseButtonBehavior : MonoBehaviour {
	
	private float lastTimeofButtonPress;
	public pauseMenuBehavior pauseBehavior;

	private float startTime;
	private bool isFadingIn;
	
	void Start () {
		isFadingIn = true;
		// Starting one second ahead keeps the button transparent at first; Lerp clamps, so alpha
		// is 0 until then and 1 a second later.
		startTime = Time.time + 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(isFadingIn) {
			float newAlpha = Mathf.Lerp( 0, 1, (Time.time - startTime) );
			var tempColor = guiTexture.color;
			tempColor.a = newAlpha;
			guiTexture.color = tempColor;
			if((Time.time - startTime) > 1) {
				isFadingIn = false;
			}
		}
		
	
		
		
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
		
		// open menu
		pauseBehavior.OpenMenu();
	}
	
	public IEnumerator EnableButton() {
		// WaitForSeconds uses scaled time, so this delay only ends once time runs again.
		yield return new WaitForSeconds(.25f);
		startTime = Time.time;
		isFadingIn = true;
		var tempColor = guiTexture.color;
		tempColor.a = 0;
		guiTexture.color = tempColor;
		guiTexture.enabled = true;
	}
	
	public void DisableButton() {
		 guiTexture.enabled = false;
	}
}

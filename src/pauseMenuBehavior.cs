/*
 * Slides the pause panel in from the left and freezes the game while it is open. OpenMenu stops
 * time and audio and hides the pause button; CloseMenu restarts both and starts the button's
 * return coroutine.
 */
using UnityEngine;

public class pauseMenuBehavior : MonoBehaviour {
	public AudioListener audioListener;
	public pauseButtonBehavior pauseButtonBehaviorScript;
	private float startTime;
	private bool isOpeningMenu;
	private bool isClosingMenu;
	
	private float openXPosition;
	private float closedXPosition;
	
	private bool isMenuOpen;
	void Awake () {
		startTime = 0;
		isOpeningMenu = false;
		isClosingMenu = false;
		closedXPosition = -0.5f;		
		// The designed x becomes the open position before the panel is parked at -0.5.
		openXPosition = gameObject.transform.position.x;
		gameObject.transform.position = new Vector3(closedXPosition,gameObject.transform.position.y,gameObject.transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {
		if(isOpeningMenu) {
			// Real time is used because timeScale is 0 while open; the factor of 3 finishes the
			// slide in a third of a second, and the flag clears after one second.
			float newX = Mathf.Lerp( closedXPosition, openXPosition, (Time.realtimeSinceStartup - startTime) * 3 );
			gameObject.transform.position = new Vector3(newX, gameObject.transform.position.y, gameObject.transform.position.z);
			if((Time.realtimeSinceStartup - startTime) > 1) {
				isOpeningMenu = false;
			}
		}
		if(isClosingMenu) {
			float newX = Mathf.Lerp( openXPosition, closedXPosition, (Time.realtimeSinceStartup - startTime) * 3 );
			gameObject.transform.position = new Vector3(newX, gameObject.transform.position.y, gameObject.transform.position.z);
			if((Time.realtimeSinceStartup - startTime) > 1) {
				isClosingMenu = false;
			}
		}
		
		
	}
	
	public void CloseMenu() {
		// Time must run before EnableButton starts, since its WaitForSeconds would never end at
		// timeScale 0.
		Time.timeScale = 1;
		isClosingMenu = true;
		isOpeningMenu = false;
		
		startTime =  Time.realtimeSinceStartup;
		AudioListener.pause = false;
		isMenuOpen = false;
		pauseButtonBehaviorScript.StartCoroutine("EnableButton");
	}
	
	public void OpenMenu() {
		if(isMenuOpen == false) {
			Time.timeScale = 0;
			isClosingMenu = false;
			isOpeningMenu = true;
			startTime = Time.realtimeSinceStartup;
		}
		
		AudioListener.pause = true;
		isMenuOpen = true;
		pauseButtonBehaviorScript.DisableButton();
	}
}

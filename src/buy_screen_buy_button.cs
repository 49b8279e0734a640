using System;
using UnityEngine;
	
	// The GUI screen behavior is used for all startup screens and level loading screens,
	// both in 3D and flat 2D GUI displays.     
	// Includes behavoir for each of the GUI buttons on that screen, and is used for
	// all of the startup GUI Screens.
	[Serializable]
	public class buy_screen_buy_button : MonoBehaviour {
		private float lastTimeofButtonPress;
		// Update is called once per frame
		public virtual  void Update (){
			// If the button expects touch input, check if that input was on this button
			if (guiTexture.enabled)
			{
				if(Input.touchCount > 0) {
					for (int  i  =0; i <  Input.touchCount; i++) {
						var touch_test = Input.GetTouch(i);
						if( touch_test.phase == TouchPhase.Ended  && guiTexture.HitTest(touch_test.position) ){
							DoButtonFunction(); // Trigger the Button and allow it to finish
						}
					}
				}
				
				// If the button expects mouse input, check if that input was on this button
				if( Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition)){
					DoButtonFunction(); // Trigger the Button and allow it to finish
				}
			}
		}
		// This skeleton function will be run by special button functions to insure they are waiting
		// before their function is run, and to make sure that inputs are cleared before the function happens
		// so that they make those mistake inputting for later screens.
		public virtual  void DoButtonFunction (){
			// Presses within 0.2 seconds of the last accepted one are ignored, so a touch and a mouse
			// release from the same tap open the page only once.
			if(Time.time - lastTimeofButtonPress <= .2f) {
				return;
			}
			lastTimeofButtonPress = Time.time;
			Input.ResetInputAxes();  //  Make sure that no accidental touches are registered
			// go to the buy application webpage in the browser
			Application.OpenURL("https://market.android.com/details?id=com.privelioentertainment.penguinrace");
		}
	}

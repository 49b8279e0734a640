using System;
using UnityEngine;

	// The GUI screen behavior is used for all startup screens and level loading screens,
	// both in 3D and flat 2D GUI displays.     
	// Includes behavoir for each of the GUI buttons on that screen, and is used for
	// all of the startup GUI Screens.
	[Serializable]
	public class buy_screen_next_button : MonoBehaviour {
		public GUITexture buy_button;
		/// <summary>
		/// Taken from this object's own GUITexture in Start, so it is null until then.
		/// </summary>
		private GUITexture next_button;
		
		public GUIText loadingText;
		// Use this for initialization
		public virtual  void Start (){
			next_button = guiTexture;
						// The loading text stays hidden until the Next press, when it shows while
						// the scene loads.
						loadingText.enabled=false;
		}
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
			Input.ResetInputAxes();  //  Make sure that no accidental touches are registered
			// Both buttons are hidden before loading, so no second press lands while the title
			// screen loads.
			next_button.enabled=false;
			buy_button.enabled=false;
	
			loadingText.enabled=true;
	        // load the title screen
	        Application.LoadLevel("Title_Screen");
		}
	}

using System;
using UnityEngine;
	
	// The GUI screen behavior is used for all startup screens and level loading screens,
	// both in 3D and flat 2D GUI displays.
	// Includes behavoir for each of the GUI buttons on that screen, and is used for
	// both of the screens.
	[Serializable]
		public class guiNextButtonBehavior : MonoBehaviour { 
			/// <summary>
			/// Not read here; the slide flag is set on the class, not on this reference.
			/// </summary>
			public StageSelectScreenBehavior stageSelectScreenScript;
            private float lastTimeofButtonPress = 0;
     
			// Update is called once per frame
			public virtual  void Update (){
				// If the button expects touch input, check if that input was on this button
				if (guiTexture.enabled)
				{
					if(Input.touchCount > 0) {
						for (int  i  =0; i < Input.touchCount; i++) {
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
				// Debounce of 0.2 seconds keeps one release from skipping two slides.
				if (Time.time-lastTimeofButtonPress>0.2f) {
					lastTimeofButtonPress=Time.time;
			        Input.ResetInputAxes(); //  Make sure that no accidental touches are registered 
			     
			        // Static flag read and cleared by the level button running a slide show; it
			        // moves on only one slide per set.
			        StageSelectScreenBehavior.advanceSlide=true;
				}
			}
	}

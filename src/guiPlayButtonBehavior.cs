using System;
using System.Collections;
using UnityEngine;
   
   // The GUI screen behavior is used for all startup screens and level loading screens,
   // both in 3D and flat 2D GUI displays.
   // Includes behavoir for each of the GUI buttons on that screen, and is used for
   // all of the startup GUI Screens.
   [Serializable]
   	public class guiPlayButtonBehavior : MonoBehaviour {
       	private float lastTimeofButtonPress = 0; 
       	/// <summary>
       	/// Script on the title screen that Play hands control to.
       	/// </summary>
       	public Title_Screen_Behavior titleScreenBehavior;
   
       	// Update is called once per frame
       	public virtual  void Update (){
       		// If the button expects touch input, check if that input was on this button
       		if (guiTexture.enabled)
       		{
       			if(Input.touchCount > 0) {
       				for (int  i  =0; i <  Input.touchCount; i++) {
       					var touch_test = Input.GetTouch(i);
       					if( touch_test.phase == TouchPhase.Ended  && guiTexture.HitTest(touch_test.position) ){
       						StartCoroutine (DoButtonFunction()); // Trigger the Button and allow it to finish
       					}
       				}
       			}
       			
       			// If the button expects mouse input, check if that input was on this button
       			if( Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition)){
       				StartCoroutine (DoButtonFunction()); // Trigger the Button and allow it to finish
       			}
       		}
       	}
       	// This skeleton function will be run by special button functions to insure they are waiting
       	// before their function is run, and to make sure that inputs are cleared before the function happens
       	// so that they make those mistake inputting for later screens.
   
       	public virtual  IEnumerator DoButtonFunction (){
				// A press inside 0.2 seconds of the last one ends the coroutine with nothing done.
				if(Time.time - lastTimeofButtonPress > 0.2f ) {
			        lastTimeofButtonPress=Time.time;
			        Input.ResetInputAxes();  //  Make sure that no accidental touches are registered 
       
       				// Delay before switching to level select, so this release is not read by the
       				// screen that appears.
       				yield return new WaitForSeconds(0.2f);
       	
      				// Runs once per accepted press, after the 0.2 second delay.
      				titleScreenBehavior.StartSelectingLevel();
      			}
       	}
   }

using System;
using UnityEngine;
	
// The GUI screen behavior is used for all startup screens and level loading screens,
// both in 3D and flat 2D GUI displays.
// Includes behavoir for each of the GUI buttons on that screen, and is used for
// both of the screens.
	
	[Serializable]
	public class guiPenguinButtonBehavior : MonoBehaviour {
		/// <summary>
		/// Zero means not set yet, and the button ignores input until SetPenguinToLoad gives a
		/// value above zero.
		/// </summary>
		private int penguinToLoad;
		public PenguinSelectBehavior PenguinSelectScript;
		private float lastTimeofButtonPress = 0;
		public virtual  void Start (){
			penguinToLoad=0;
		}
		
		// Update is called once per frame
		public virtual  void Update (){
			// Input is ignored until a penguin number above zero has been given.
			if (penguinToLoad>0) {
				// If the button expects touch input, check if that input was on this button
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
		
		public virtual  void SetPenguinToLoad (int penguin){
			penguinToLoad=penguin;
		}
		
		public virtual  void DoButtonFunction (){
			if (Time.time-lastTimeofButtonPress>0.2f) {
				lastTimeofButtonPress=Time.time;
				Input.ResetInputAxes();  //  Make sure that no accidental touches are registered 
				
				// Saved under the key "penguin" before the level loads, so the next scene can read
				// the choice.
				PlayerPrefs.SetInt("penguin", penguinToLoad);
				PenguinSelectScript.LoadLevel();
			}
		}
	}

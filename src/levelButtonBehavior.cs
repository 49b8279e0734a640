using System;
using System.Collections;
using UnityEngine;
	// The GUI screen behavior is used for all startup screens and level loading screens,
	// both in 3D and flat 2D GUI displays.     
	// Includes behavoir for each of the GUI buttons on that screen, and is used for
	// all of the startup GUI Screens.
	
	[Serializable]
	public class levelButtonBehavior : MonoBehaviour {
		private float lastTimeofButtonPress=0;
		private Texture2D levelGUITexture; // The Image for the GUI Button
		public Texture2D lockedGUITexture; // The Image for the GUI that is used when the level isn't unlocked
		/// <summary>
		/// Locked buttons ignore input; EnableButton and DisableButton switch this together with
		/// the texture.
		/// </summary>
		private bool buttonEnabled;// Is this level unlocked?
		/// <summary>
		/// Zero means no level set, and the button stays unresponsive even when unlocked.
		/// </summary>
		private int levelToLoad; // The Scene that will be loaded when the GUI is pressed
		private StageSelectScreenBehavior stageSelectScreenScript;  // so we can access the select screen script
		// slide show variables
		
		public GUITexture[] storySlides; // the set of slides for the prologue
		/// <summary>
		/// While true, Update fades in the current slide and steps on when the Next button sets the
		/// shared flag.
		/// </summary>
		private bool doSlideShow;
		private float timeStarted;
		private int i;
		private int currentSlide;
		
		public virtual  void Awake (){
			
			buttonEnabled = false;
			// The texture set in the scene is kept as the unlocked image before the locked one
			// replaces it.
			levelGUITexture=guiTexture.texture as Texture2D;  // Set the enabled texture
			guiTexture.texture = lockedGUITexture;  // Set the disabled texture
			levelToLoad=0;  // reset the level to load
			
			doSlideShow=false;
			// Needs an object named "levelSelectGUIs" holding StageSelectScreenBehavior in the
			// scene.
			stageSelectScreenScript=GameObject.Find("levelSelectGUIs").GetComponent<StageSelectScreenBehavior>(); // we need access to this
			for(i=0;i<storySlides.Length;i++) storySlides[i].enabled=false; // disable all the slides
		}
		// Update is called once per frame
		public virtual  void Update (){
			// If this button is unlocked
			if(buttonEnabled && levelToLoad >0) {
				// If the button expects touch input, check if that input was on this button
				if(Input.touchCount > 0) {
					for (int  j  =0; j <  Input.touchCount; j++) {
						var touch_test = Input.GetTouch(j);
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
			if (doSlideShow==true) {
				storySlides[currentSlide].enabled=true;
				// Fade over one second, e.g. 0.5 seconds after the slide starts the alpha is 0.5;
				// Lerp clamps it at 1 after that.
				var v=Mathf.Lerp(0.0f,1.0f,Time.time-timeStarted);
				Color c = storySlides[currentSlide].color;
					c.a = v;  // apply alpha to the test element
					storySlides[currentSlide].color = c;  // return struct into Color
				// The static flag is shared, so every level button with a slide show running would
				// take this one press.
				if(StageSelectScreenBehavior.advanceSlide==true) {
					StageSelectScreenBehavior.advanceSlide=false;
					currentSlide=currentSlide+1;
					timeStarted=Time.time;
					// After the last slide all slides are hidden again and penguin choice starts
					// with this level.
					if(currentSlide>=storySlides.Length) {
						doSlideShow=false;
						for(i=0;i<storySlides.Length;i=i+1) storySlides[i].enabled=false; // disable all the slides
						stageSelectScreenScript.StartSelectingPenguin(levelToLoad);
					}
				}
			}
			
		}
		
		// Jump to level function, used as part of the level select screen behavior
	
		public virtual  IEnumerator DoButtonFunction (){
			if(Time.time - lastTimeofButtonPress > 0.2f ) {
			    lastTimeofButtonPress=Time.time;
				Input.ResetInputAxes();  //  Make sure that no accidental touches are registered 
				// Delay before starting the slides, so this release does not also count as a press
				// on the Next button.
				yield return new WaitForSeconds(0.2f);
			
				stageSelectScreenScript.StartSlideShow();
				if(storySlides.Length>0) {
					doSlideShow=true;
					currentSlide=0;
					timeStarted=Time.time;
				}
				else {
					doSlideShow=false;
					stageSelectScreenScript.StartSelectingPenguin(levelToLoad);
				}
			}
		}
		
		public virtual  void SetLevelToLoad (int level){
			levelToLoad=level;  // Set the level to load
		}
		
		public virtual  void EnableButton (){
			buttonEnabled=true;  // Enable the functionality of the GUI
			// Load the GUI and lock textures
			guiTexture.texture = levelGUITexture;  // Set the enabled texture
		}
		
		public virtual  void DisableButton (){
			buttonEnabled=false;  // Disable the functionality of the GUI
			// Load the GUI and lock textures
			guiTexture.texture = lockedGUITexture;  // Set the disabled texture
		}
	}

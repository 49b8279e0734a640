using System;
using System.Collections;
using UnityEngine;
    // The GUI screen behavior is used for all startup screens and level loading screens,
    // both in 3D and flat 2D GUI displays.
    // Includes behavoir for each of the GUI buttons on that screen, and is used for
    // all of the startup GUI Screens.
    [Serializable]
    	public class guiInstructionsBackgroundBehavoir : MonoBehaviour { 
        	/// <summary>
        	/// Screen script whose ShowMenu is called after a short delay when this background is
        	/// released on.
        	/// </summary>
        	public guiInstructionsScreenBehavior guiInstructionsScreenBehaviorScript;
     
        	// Update is called once per frame
        	public virtual  void  Update (){
        		// If the button expects touch input, check if that input was on this button
        		if (guiTexture.enabled)
        		{
        			// Every touch that ends over the texture this frame starts its own coroutine,
        			// so two fingers lifting together call ShowMenu twice.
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
        		// Clearing input first keeps the same release from being read by buttons that
        		// appear once the menu opens.
        		Input.ResetInputAxes();  //  Make sure that no accidental touches are registered 
     
        		// The 0.3 second wait runs before ShowMenu, so the panel changes after the finger
        		// has left the screen.
        		yield return new WaitForSeconds(0.3f);
     
        		guiInstructionsScreenBehaviorScript.ShowMenu();	
        	}
    }
    [Serializable]
    	public class guiInstructionsButtonBehavoir : MonoBehaviour { 
        	/// <summary>
        	/// Screen script whose ShowInstructions this button calls.
        	/// </summary>
        	public guiInstructionsScreenBehavior guiInstructionsScreenBehaviorScript;
     
            /// <summary>
            /// Time of the last accepted press; starting at zero lets the first press after 0.2
            /// seconds of play through.
            /// </summary>
            private float lastTimeofButtonPress = 0;
            
        	// Update is called once per frame
        	public virtual  void  Update (){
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
        
        	public virtual  void DoButtonFunction (){
        				// Presses closer than 0.2 seconds apart are dropped, so a touch and a
        				// mouse release in the same frame count once.
        				if(Time.time - lastTimeofButtonPress > 0.2f ) {
        			lastTimeofButtonPress=Time.time;
        			Input.ResetInputAxes();  //  Make sure that no accidental touches are registered 
                    
                    guiInstructionsScreenBehaviorScript.ShowInstructions();
                }
        	}
    }
    /// <summary>
    /// Owns every panel on the help screen and switches them as a group; inSubMenu decides whether
    /// Back returns to the help menu or to the title buttons.
    /// </summary>
    [Serializable]
    	public class guiInstructionsScreenBehavior : MonoBehaviour {
        	public GUITexture playButtonGUI;
        	public GUITexture quitButtonGUI;
        	public GUITexture aboutHelpButton;
        	public GUIText instructionsText;
            public GUITexture instructionsButton;
        	public GUITexture instructionsBackground;
        	public GUIText aboutText;
            public GUITexture aboutButton;
            public GUITexture helpBackButton;
            
            private bool inSubMenu;
            
            /// <summary>
            /// Separate debounce for GoBack, so a Back press right after another button is not
            /// dropped.
            /// </summary>
            private float lastTimeofBackButtonPress = 0;
        	
        	public virtual  void Start (){
        		// This first text is overwritten two lines down, so only the tilt wording is ever
        		// shown.
        		instructionsText.text = "How To Play\n\nUse the arrow keys (or the A and D keys)\n to steer the penguin through each level.\nIf you crash, the penguin will reset \nto the center of the path.\n\nTry to collect as many fish as you can,\nand try to get the biggest jump distance\nat the end of each level." ;
        		aboutText.text = "Penguin Snowcap Challenge Lite\nCopyright (c) 2011 PriveLio Entertainment, LLC.";
    			instructionsText.text = "How To Play\n\nTilt your device to steer the penguin \nthrough each level.\nIf you crash, the penguin will reset \nto the center of the path.\n\nTry to collect as many fish as you can,\nand try to get the biggest jump distance\nat the end of each level." ;
            					
        		// Everything but the title buttons starts hidden; ShowMenu and CloseMenu must keep
        		// this same set in step.
        		instructionsText.enabled = false;
        		aboutText.enabled = false;
                aboutButton.enabled = false;
                instructionsButton.enabled = false;
                instructionsBackground.enabled = false;
                helpBackButton.enabled = false;
        	}
        	
            /// <summary>
            /// Help menu level: hides the title buttons and both texts, shows the About and
            /// Instructions choices, the background and Back.
            /// </summary>
            public virtual  void ShowMenu (){
        		inSubMenu = false;
        		playButtonGUI.enabled = false;
        		quitButtonGUI.enabled = false;
                aboutHelpButton.enabled = false;
        		instructionsText.enabled  = false;
        		aboutText.enabled  = false;
                aboutButton.enabled  = true;
        		instructionsButton.enabled  = true; 
        		instructionsBackground.enabled  = true;
                helpBackButton.enabled = true;
            }
        	/// <summary>
        	/// Leaves the background and Back showing, so GoBack can reach the help menu again.
        	/// </summary>
        	public virtual  void ShowAbout (){
        		inSubMenu = true;
        		instructionsText.enabled  = false;
                aboutButton.enabled = false;
                instructionsButton.enabled = false;
                aboutText.enabled  = true;
        	}
         
        	public virtual  void ShowInstructions (){
        		inSubMenu = true;
                aboutButton.enabled  = false;
        		aboutText.enabled  = false;
        		instructionsButton.enabled  = false;
        		instructionsText.enabled  = true;
        	}
        	
        	/// <summary>
        	/// Reverse of Start and ShowMenu: the three title buttons come back and every help item
        	/// is hidden.
        	/// </summary>
        	public virtual  void CloseMenu (){
        		inSubMenu = false;
        		playButtonGUI.enabled = true;
        		aboutHelpButton.enabled = true;
                quitButtonGUI.enabled = true;                		
                	
        		instructionsText.enabled  = false;
        		aboutText.enabled  = false;
        		aboutButton.enabled  = false;
        		instructionsButton.enabled  = false;
        		instructionsBackground.enabled  = false;
                helpBackButton.enabled = false;
            }
            
            /// <summary>
            /// Back steps out one level: from a text page to the help menu, from the help menu to
            /// the title buttons.
            /// </summary>
            public virtual  void GoBack (){
                if(Time.time - lastTimeofBackButtonPress > 0.2f ) {
                    lastTimeofBackButtonPress=Time.time;
                    if(inSubMenu== true) {
                        ShowMenu();
                    }
                    else {
                        CloseMenu();
                    }
                }
            }
    }

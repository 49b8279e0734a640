using System;
using UnityEngine;
	[Serializable]
	public class slideShowBehavior : MonoBehaviour {
		public GameObject levelControlObj;
		public GameObject fadeFromWhiteGUIPrefab;
		
		public GUITexture slide1;
		public GUITexture slide2;
		public GUITexture slide3;
		public GUITexture slide4;
		
		
		
		private float timeStarted;
		/// <summary>
		/// All four slides start fully clear so each can fade in on its own schedule.
		/// </summary>
		public virtual void Start () {
			timeStarted=0;
			
			Color slide1Color = slide1.color;
				slide1Color.a = 0;  // apply alpha to the test element
				slide1.color = slide1Color;  // return struct into Color
			
			Color slide2Color = slide2.color;
				slide2Color.a = 0;  // apply alpha to the test element
				slide2.color = slide2Color;  // return struct into Color
				
			Color slide3Color = slide3.color;
				slide3Color.a = 0;  // apply alpha to the test element
				slide3.color = slide3Color;  // return struct into Color
				
			Color slide4Color = slide4.color;
				slide4Color.a = 0;  // apply alpha to the test element
				slide4.color = slide4Color;  // return struct into Color
		}
		
		public virtual void Update () {
			// Update does not run on inactive objects, so this check is always true here.
			if(gameObject.active==true) {
				// Zero marks the timer as unset, so timing starts on the first Update, not in
				// Start.
				if(timeStarted==0) timeStarted=Time.time;  // if the timer hasn't been set yet
				var v1=Mathf.Lerp(0,1.0f,Time.time-timeStarted);
					Color slide1Color = slide1.color;
						slide1Color.a = v1;  // apply alpha to the test element
						slide1.color = slide1Color;  // return struct into Color
				// Each slide starts 5 seconds after the last and fades over one second, e.g. slide
				// 2 goes 0 to 1 from 5 to 6 seconds.
				var v2=Mathf.Lerp(0,1.0f,Time.time-timeStarted-5) ;
					Color slide2Color = slide2.color;
						slide2Color.a = v2;  // apply alpha to the test element
						slide2.color = slide2Color;  // return struct into Color
				var v3=Mathf.Lerp(0,1.0f,Time.time-timeStarted-10) ;
					Color slide3Color = slide3.color;
						slide3Color.a = v3;  // apply alpha to the test element
						slide3.color = slide3Color;  // return struct into Color
				var v4=Mathf.Lerp(0,1.0f,Time.time-timeStarted-15) ;
					Color slide4Color = slide4.color;
						slide4Color.a = v4;  // apply alpha to the test element
						slide4.color = slide4Color;  // return struct into Color
				
				
				// After 20 seconds this runs once: StartSelectingLevel turns this object off, so
				// the fade prefab is made once too.
				if(Time.time-timeStarted>20) {  // Wait 20 seconds before loading the next level
					var titleScreenScript = levelControlObj.GetComponent<Title_Screen_Behavior>();
					titleScreenScript.StartSelectingLevel();
					// Happens when we are done with the opening level
					// fade out and load the game buttons
					
					Instantiate(fadeFromWhiteGUIPrefab);  // fade back in, since our last scene faded into white
				}
			}
		}
	}

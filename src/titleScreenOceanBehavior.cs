using System;
using UnityEngine;
// Include Behavorie in Penguin_Level/Geometry/MainTrack/TutorialOceanSkybox/ocean_wave
// Add 50 (amplitude) to oringal position, multiply current time minus start time by speed
// This file has its own GameObject and is attached as a parenet to the ocean plane
// so that it can be manipulated as its own object, for moving the ocean waves
	[Serializable]
	public class titleScreenOceanBehavior : MonoBehaviour {
		private Transform thisTransform;	
		private Vector3 originalPosition;
		private float startTime;

		/// <summary>
		/// With speed 0.01 one full circle takes 2π/0.01, about 628 seconds.
		/// </summary>
		private float amplitude=50;    // how much variation can there be from the point
		private float speed=0.01f; // how fast the movement back and forth will be
		// Use this for initialization

			
		public virtual  void Start (){
			thisTransform = gameObject.transform;
			originalPosition = thisTransform.position;
			startTime = Time.time;
		}
		// Update is called once per frame
		public virtual  void Update (){
			Vector3 position = thisTransform.position;
			// Sine on x and cosine on z trace a circle of radius 50 around the starting point.
			position.x = originalPosition.x + Mathf.Sin((Time.time - startTime)*speed) * (amplitude);      // determined by the amplitude
			thisTransform.position = position;
			position = thisTransform.position;
			position.z = originalPosition.z + Mathf.Cos((Time.time - startTime)*speed) * (amplitude); // determined by the amplitude
			thisTransform.position = position;
		    // We apply it to z instead of y so that our z axis extends out away from us, instead of up below us
		}	
	}

using System;
using UnityEngine;
	
	// file path Old_Scripts/iceberg_behavior
	// The Obstacle Berg is the main blocker for the player.  
	// When it is hit, the player will bounce back a fixed distance dependant on the mass of the berg

	[Serializable]
	public class iceberg_behavior : MonoBehaviour {

	    /// <summary>
	    /// The start point and the goal point are both lerp ends, measured from the place Start
	    /// sees.
	    /// </summary>
	    private Vector3 originPoint;
	    private Vector3 goalPoint;
	    private float speed;
	    private float timeStarted;
		
		public virtual  void Start (){
			originPoint=transform.position;
			timeStarted = Time.time;
		}
		
		public virtual  void Update (){  
			//  Start position, end position, time distance traveled translate to speed

			transform.position=Vector3.Lerp(originPoint,goalPoint,(Time.time-timeStarted)*speed);
			// Only goals to the positive x side trigger removal; until SetGoalPoint runs the goal
			// is the origin.
			if(transform.position.x>=goalPoint.x) {
				Destroy(gameObject);
			}
		}
		
		// This is set by the iceberg spawner
		public virtual  void SetGoalPoint (Vector3 location){
			goalPoint=location;
		}
		
		// This is set by the iceberg spawner
		public virtual  void SetSpeed (float amount){
			
			speed = amount;
		}
		
      	public virtual  void SetRotation (float rot){
     		// Only yaw is set, so any tilt on the prefab is lost.
     		transform.rotation = Quaternion.Euler(0,rot,0);
     	}
      	public virtual  void SetScale (float scale){
     		transform.localScale = new Vector3(scale, scale, scale);
     	}
	}

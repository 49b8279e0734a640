using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class Penguin_controller_script_v5 : MonoBehaviour
{
	// Sounds
	public AudioSource penguinSquawkSound; // Assign AudioSource
	public AudioSource penguinSlideSound; // Assign AudioSource
	float penguinSlideSoundInitialPitch; //Save initial pitch so we can vary it.
	public AudioSource fishSound;
	
	public float secondsToJump = 2f;
	public float secondsToAnimateCrash = 2f;
	public float jumpStrength = 7.5f;
	public float initialJumpStrength = 10.0f;				// This is used in the first wayPoint to give the player a boost.
	public float turnStrength = 700f;
	public float speedMultiplier = 0.5f;
	public GameObject splashParticlePrefab;
	// Here we save the time it was when we started the script
	private float timeStarted;
	private float controlDirection;
	private Vector3 targetToLookAt;
	private float targetToLookAtDampener = 0.1f;
	private bool isControllable;
	private float airControlAmount = 1f;
	private Vector3 lookDampingVelocity = Vector3.zero;
	// Floater variables
	public Transform floatPoint;
	public float oceanDrag = 3f;
	// Snow variables
	public ParticleEmitter snowEmitter;
	private int snowEmissionRate = 5;
	public Transform footLevel;

	private float crashSpeed = 2;
	private float secondsUntilAnim;
	private bool isFacingBackward;
	private bool animatedEndSquawk;
	private bool isStanding;
	private Transform ocean;
	private GameObject oceanObj;
	private float curOceanHeight;
	private Transform lastwayPoint;
	private GameObject lastwayPointObj;
	/// <summary>
	/// Static, so the value is shared by every instance and kept across scene loads. That is why
	/// Start resets it.
	/// </summary>
	public static int nextwayPoint = 1;
	public LayerMask groundLayerMask;
	public LayerMask oceanLayerMask;
	private float timeForOpeningSquawk;
	private float timeForEndSquawk;
	private bool openSquawked;
	private float idleAnimationPoint;
	private bool isTouchingWall;
	// Fish Gui
	private GUI_textFishBehavior fishGUITextBehavior;
	private float fishBoosterAmount = 25f;
	private float fishBoostFromLastFrame;
	private Vector3 targetLookPos;
	private float lookDamping = 0.3f;
	private Vector3 accelerator;
	private GameVars gameVarsScript;
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		// Get the reference to the levelTag's GameVars script to be used later.
		gameVarsScript = (GameVars) GameObject.FindWithTag("levelControlTag").GetComponent("GameVars");
		
		// Save the initial pitch of the penguin sound so we can vary it.
		penguinSlideSoundInitialPitch = penguinSlideSound.pitch;
		
		// Reset the game timer.
		GameVars.startTimeOfRace = 0;
		
		// Reset game time to 99999 to ensure we don't end early
		GameVars.endTimeOfRace = 99999;
		GameVars.collectedFish = 0;
		GameVars.levelHasStarted = false;
		// The game state lives in shared statics, so each field is reset here before the intro
		// runs.
		GameVars.gameMode = GameVars.levelIntro;
		// reset enemies finished
		GameVars.enemiesFinished = 0;
		// Start at no wayPoint
		Penguin_controller_script_v5.nextwayPoint = 1;
		// Start on the ground, so we do not trigger control at the start of the game.
		isControllable = false;
		// Find the level's last wayPoint
		lastwayPointObj = GameObject.FindWithTag("wayPointLast");
		
		// Find the level's ocean tag
		oceanObj = GameObject.FindWithTag("ocean_surface");
		
		GameObject fishGUITextObj = GameObject.Find("GUI_fish");
		fishGUITextBehavior = (GUI_textFishBehavior) fishGUITextObj.GetComponent("GUI_textFishBehavior");
		
		// Check to make sure that level now has wayPointLast, wayPointOcean and the fishGui
		if (!lastwayPointObj || !oceanObj || !fishGUITextObj)
			Debug.Log("Last wayPoint or ocean tag not set, or fishGUI not found.");
		
		// Set the reference to the last wayPoint's transform
		ocean = oceanObj.transform;
		lastwayPoint = lastwayPointObj.transform;
		// reset fish gui info
		fishBoostFromLastFrame = 0;
		// used to delay first squawk
		timeForOpeningSquawk = UnityEngine.Random.Range(2,5);
		isFacingBackward = false;
		animatedEndSquawk = false;
		isStanding = false;
		timeStarted = Time.time;
		
		Transform pos = findPreviouswayPointPosition(); 
		// Same foot-based placement as a restart, so the first jump starts from the same spot.
		transform.position = new Vector3(pos.position.x + (transform.position.x - footLevel.position.x), transform.position.y, transform.position.z);	// this component of the vector takes place of the offset.
		transform.position = new Vector3(transform.position.x, pos.position.y + (transform.position.y - footLevel.position.y), transform.position.z);
		transform.position = new Vector3(transform.position.x, transform.position.y, pos.position.z + (transform.position.z - footLevel.position.z));
		// The penguin's feet may be slightly above/below the ground depenending on its current animation point,
		// so we offset the starting position using the Penguin feat gameObject
		
		// Play the standard idle animation
		animation.Play("idle1");
		openSquawked = false;
		
		// Play a little sound to help level loader process the importance of the penguinSlideSound
		float tempVolume = penguinSlideSound.volume; // save the target volume
		// Muted play and stop. The volume is put back after half a second.
		penguinSlideSound.volume = 0; // set it to nothing
		penguinSlideSound.Play(); // play it, playing the sounds seems to affect how levelLoader performs, so we play it for a short amount before reseting it.
		yield return new WaitForSeconds(0.5f); // Wait half a second
		penguinSlideSound.Stop(); // stop it.
		penguinSlideSound.volume = tempVolume; // set the volume back to its original state.
	}
	
	public virtual void FixedUpdate() 
	{
		if(GameVars.gameMode == GameVars.levelIntro) // this is test code prior to beginning the level.
		{
			// rotate the penguin to face the first wayPoint
			transform.LookAt(findNextwayPointPosition());
			rigidbody.MoveRotation(Quaternion.LookRotation(transform.forward));
			if(timeStarted+ timeForOpeningSquawk < Time.time && !openSquawked)
			{
				// Save where idle was, so idle resumes from the same frame after the squawk.
				idleAnimationPoint = animation["idle1"].normalizedTime;
				animation.CrossFade("squawk");
				penguinSquawkSound.Play();
				openSquawked = true;
			}
			if(openSquawked && animation["squawk"].normalizedTime > 0.8f)
			{
				animation["idle1"].normalizedTime = idleAnimationPoint;
				animation.CrossFade("idle1");
			}
			// The intro always lasts 5 s from Start, whether or not the opening squawk has
			// finished.
			if(timeStarted + 5 < Time.time)
			startPenguinJump();
		}
		// For the first second of the level, look at the first wayPoint--hmmm, maybe this should be the second wayPoint.
		else if (GameVars.gameMode == GameVars.isBeginning)
		{
			if(timeStarted + secondsToJump > Time.time)
			{
				// rotate the penguin to face the first wayPoint
				transform.LookAt(findNextwayPointPosition());
				rigidbody.MoveRotation(Quaternion.LookRotation(transform.forward));
				transform.Translate(transform.InverseTransformDirection(transform.forward)* speedMultiplier * Time.deltaTime);
			}
			else
			{
				animation.CrossFade("jump");	// Play animation jump
				transform.Translate(transform.InverseTransformDirection(transform.forward)* speedMultiplier * Time.deltaTime);
				// Launch happens part way through the jump animation, so the push lines up with
				// the leap.
				if(animation["jump"].normalizedTime > 0.42f)
				{
					GameVars.gameMode = GameVars.isNormalRacing;
					// The race start time is taken only on the first jump, so restarts after
					// crashes keep the clock running.
					if (!GameVars.levelHasStarted)
					{
						GameVars.startTimeOfRace = Time.time;
						GameVars.levelHasStarted = true;
					}
					rigidbody.drag = 0;
					// (0, 0.75, 1) has length 1.25. Normalised and scaled by 10 it becomes (0, 6,
					// 8) in local space: up and forward.
					Vector3 tempVector = new Vector3(0 ,0.75f ,1);
					// we only need to do this at the first wayPoint, but it's an easier control point if we give a boost for each jump.
					if (nextwayPoint <= 1)
						tempVector = tempVector.normalized * initialJumpStrength;
					else
						tempVector = tempVector.normalized * jumpStrength;
						
					// Zeroing velocity first makes every jump leave at the same speed, whatever
					// the penguin was doing before.
					rigidbody.velocity = Vector3.zero;
					rigidbody.AddRelativeForce(tempVector, ForceMode.VelocityChange);
					
					isControllable = true;
				}
			}
		}
		else // All other states not at the start --no need to control the rotation speed at the start.
		{	
			if (GameVars.gameMode == GameVars.isNormalRacing) // penguin is racing towards last wayPoint
			{
				// Update Fish boost from previous frame
				if(fishBoostFromLastFrame > 0)
				{
					// Fish are picked up in trigger callbacks. The boost is stored and applied
					// here once, in the next physics step, then cleared.
					rigidbody.AddRelativeForce(Vector3.forward * fishBoostFromLastFrame, ForceMode.Force);
					fishBoostFromLastFrame = 0;
				}
				// control left and right controls
				controlDirection = Input.GetAxis("Horizontal");

				// The keyboard or joystick axis wins. The device tilt is used only when the axis
				// reads exactly zero.
				if(controlDirection == 0)
				{
					accelerator = Input.acceleration;
					controlDirection = -accelerator.y;
				}
				
				// if touching ground, control turn radius
				if(isControllable)
				{
					// The X force steers. The Z term brakes in proportion to how hard the player
					// turns.
					rigidbody.AddRelativeForce(new Vector3(controlDirection* turnStrength * Time.deltaTime,0, Mathf.Abs(controlDirection) * -1) ,ForceMode.Acceleration); // Controls left and right with X / Z forces. the Abs in the Z is to control whether the penguin dives more when turning.
				}
				else
				{
					rigidbody.AddRelativeForce(new Vector3(controlDirection* turnStrength * airControlAmount * Time.deltaTime,0,Mathf.Abs(controlDirection) * -1) ,ForceMode.Acceleration); // Controls left and right with X / Z forces. the Abs in the Z is to control whether the penguin dives more when turning.
				}

				// Each axis of the facing is eased toward the velocity, so the penguin turns to
				// face where it is moving over about lookDamping seconds.
				targetLookPos.x = Mathf.SmoothDamp( transform.forward.x, rigidbody.velocity.x, ref lookDampingVelocity.x, lookDamping);
				targetLookPos.y = Mathf.SmoothDamp( transform.forward.y, rigidbody.velocity.y, ref lookDampingVelocity.y, lookDamping);
				targetLookPos.z = Mathf.SmoothDamp( transform.forward.z, rigidbody.velocity.z, ref lookDampingVelocity.z, lookDamping);
				
				rigidbody.MoveRotation(Quaternion.LookRotation(targetLookPos));				
				
				// Falling below crashSpeed (2) counts as a crash. Drag 10 stops it, and after
				// secondsToAnimateCrash it restarts at the last waypoint reached.
				if(rigidbody.velocity.magnitude < crashSpeed)
				{
					penguinSlideSound.Stop();
					rigidbody.drag = 10;
					animation.CrossFade("crash");
					timeStarted = Time.time;
					GameVars.gameMode = GameVars.isCrashed;
					snowEmitter.emit = false;
				}

			}
			else if(GameVars.gameMode == GameVars.isCrashed)
			{
				if (timeStarted+ secondsToAnimateCrash < Time.time)
					startPenguinJump();
			}
			else if (GameVars.gameMode == GameVars.isEndJumping)
			{
				// Jump distance is measured straight from the last waypoint and floored to whole
				// units, every physics step until the splash.
				GameVars.distanceOfJump = Mathf.FloorToInt(Vector3.Distance(lastwayPoint.position, transform.position));
			}
			else if (GameVars.gameMode == GameVars.isFinished)
			{
				// Update the Y location to the height matching the ocean surface.
				curOceanHeight =  oceanObj.transform.position.y;
				// Float object near the height of the ocean.
				Vector3 floatVector = Vector3.zero;
				if (curOceanHeight - floatPoint.position.y > 0) // progress to 1 later.
				{
					// Below the surface, lift runs from the penguin's weight (when t is 0) up to
					// 1.75 times its weight. Lerp clamps t to 0..1, so full lift is reached 0.5
					// units deep. For example, 0.25 below gives t 0.5, so lift is 1.375 times the
					// weight.
					floatVector.y = Mathf.Lerp(-Physics.gravity.y * rigidbody.mass, -1.75f* Physics.gravity.y * rigidbody.mass, (curOceanHeight - floatPoint.position.y) * 2);

				}
				else if (curOceanHeight - floatPoint.position.y < 0) // recede to 0 Over 0.25 the distance to the surface
				{
					// Above the surface, lift fades to zero by 0.25 units up. For example, 0.1
					// above gives t 0.4, so lift is 0.6 times the weight.
					floatVector.y = Mathf.Lerp(-Physics.gravity.y * rigidbody.mass, 0, (curOceanHeight - floatPoint.position.y) * -4);
				}
				else
				{
					// Exactly at the surface, lift equals the weight, so the penguin neither rises
					// nor sinks.
					floatVector.y = -Physics.gravity.y * rigidbody.mass;
				}
				// Add some force to object to make it 'float'
				rigidbody.AddForce(floatVector);
				
				// Half life into the end jump, rotate towards last wayPoint.
				if(!isStanding)
				{
					animation.CrossFade("crash");
					isStanding = true;
				}
				// Turn back toward the last waypoint only once the penguin has nearly stopped and
				// the crash animation is over.
				if(rigidbody.velocity.magnitude < 1 && !isFacingBackward && isStanding == true && !animation.IsPlaying("crash"))
				{
					Vector3 targetPos = lastwayPoint.position - transform.position;
					targetPos.y = 0;
			        float angleDiff = Vector3.Angle(targetPos,transform.forward);
					 
			        // Create the rotation we need to be in to look at the target
			        Quaternion _lookRotation = Quaternion.LookRotation(targetPos);
			 
			        // Rotate us over time according to speed until we are in the required rotation
			        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * 3);
					// Within 5 degrees counts as facing it. This flag then stays set.
					if(angleDiff < 5)
					{
						isFacingBackward = true;
						// Integer Range excludes its max, so this gives 10..19 × 0.1, a 1.0 to 1.9
						// s wait for the first end squawk.
						timeForEndSquawk = UnityEngine.Random.Range(10,20) * 0.1f;
						timeStarted = Time.time;
					}
				}
				
				// one second seconds into animation, play squawk sound.
				if (isFacingBackward)
				{
					// The squawk fires in a window 0.2 s either side of the chosen delay.
					// Resetting timeStarted below starts the next wait.
					if(timeStarted + timeForEndSquawk - 0.2f < Time.time && timeStarted + timeForEndSquawk + 0.2f > Time.time)
					{
						if(!animation.IsPlaying("squawk"))
						{
							animation.CrossFade("squawk");
							penguinSquawkSound.Play();
							timeStarted = Time.time;
							// Later squawks come every 2.0 to 14.9 s (20..149 × 0.1).
							timeForEndSquawk = UnityEngine.Random.Range(20,150) * 0.1f;
						}
					}
					else
					{
						if(!animation.IsPlaying("squawk") && !animation.IsPlaying("idle2"))
							animation.CrossFade("idle2");
					}

				}
			}
		}
	}
	
	public virtual void startPenguinJump()
	{
		// Reset the down looking dampener
		lookDampingVelocity = Vector3.zero;
		// set drag to large so we do not jump without letting in animate looking at its next wayPoint.
		rigidbody.drag = 10;
		isControllable = false;
		// reset any snow on the penguin wanting to kill performance
		snowEmitter.emit = false;
		snowEmitter.ClearParticles();
		// Get the current time in game and save it, this will be subtracted 
		// later from the total time passed, to animate the penguin's
		// movement to the next wayPoint.
		timeStarted = Time.time;
		
		if (GameVars.gameMode != GameVars.levelIntro)
		{
			// penguin never rests on the same level after a while
			if(gameVarsScript.pitLevel && nextwayPoint - 1 < gameVarsScript.penguinCanResetAfterWaypoint)
				nextwayPoint = 1;
			
			Transform newPos = findPreviouswayPointPosition();
			// Each axis is set so the feet, not the pivot, land on the waypoint. footLevel moves
			// with the transform, so each offset is unchanged by the line before.
			transform.position = new Vector3(newPos.position.x + (transform.position.x - footLevel.position.x), transform.position.y, transform.position.z);	// this component of the vector takes place of the offset.
			transform.position = new Vector3(transform.position.x, newPos.position.y + (transform.position.y - footLevel.position.y), transform.position.z);
			transform.position = new Vector3(transform.position.x, transform.position.y, newPos.position.z + (transform.position.z - footLevel.position.z));
			// The penguin's feet may be slightly above/below the ground depenending on its current animation point,
			// so we offset the starting position using the Penguin feat gameObject
			newPos = findNextwayPointPosition();
			transform.LookAt(newPos);
		}
		// Starting the walk a quarter in keeps the step from restarting at the same pose each
		// time.
		animation["walk"].normalizedTime = 0.25f;		// we change time to walking mode.
		animation.CrossFade("walk");
		// This is the level's position in the game, when it reaches the last wayPoint, normalMode is set to false allowing the
		// penguin to jump from one wayPoint to the other.
		GameVars.gameMode = GameVars.isBeginning;
	}
	
	public virtual Transform findPreviouswayPointPosition()
	{
		// Waypoints are found by name, "wayPoint" plus a number, so the level must name them
		// wayPoint1, wayPoint2 and so on, with no gaps. If the previous one is the last waypoint,
		// the penguin steps back one more so it never restarts on the finish.
		GameObject newwayPoint = GameObject.Find(RuntimeServices.op_Addition("wayPoint",nextwayPoint-1));
		Transform newwayPointPos = null;
		if(newwayPoint.tag == ("wayPointLast"))
			newwayPoint = GameObject.Find(RuntimeServices.op_Addition("wayPoint",nextwayPoint-2));
		newwayPointPos = newwayPoint.transform;
		
		RaycastHit hit;
		// The first restart point (nextwayPoint 1, so wayPoint0) is used where it stands and is
		// not dropped to the ground.
		if(nextwayPoint > 1)
		{
			if (Physics.Raycast (newwayPointPos.position, -Vector3.up, out hit, Mathf.Infinity, groundLayerMask))
			{
				// This moves the found waypoint object itself down onto the ground. Later lookups
				// get the grounded position again.
				newwayPointPos.position = hit.point;
			}
		}
		return newwayPointPos;
	}
	
	public virtual Transform findNextwayPointPosition()
	{
		GameObject newwayPoint = GameObject.Find(RuntimeServices.op_Addition("wayPoint",nextwayPoint));
		
		// When no waypoint has the next number, the previous one is used, so LookAt always has a
		// target.
		if(!newwayPoint)
			newwayPoint = GameObject.Find(RuntimeServices.op_Addition("wayPoint",nextwayPoint-1));
		Transform newwayPointPos = newwayPoint.transform;
		return newwayPointPos;
	}
	
	/// <summary>
	/// Rotates about Y by degrees. For example, (1,0,0) at 90 gives (0,0,-1).
	/// </summary>
	public virtual Vector3 rotateAroundyAxis(Vector3 originalPoint, float degrees)
	{
		Vector3 rotatedPoint = new Vector3();
		float radians = degrees * (Mathf.PI/180);
		rotatedPoint.x = originalPoint.x * Mathf.Cos(radians) + originalPoint.z * Mathf.Sin(radians);
		rotatedPoint.y = originalPoint.y;
		rotatedPoint.z = -originalPoint.x * Mathf.Sin(radians) + originalPoint.z * Mathf.Cos(radians);
		
		return rotatedPoint;
	}
	
	public virtual void OnCollisionExit(Collision collisionInfo) {
		// remove penguin controllability, if it isnt, and stop it from 'crawling',
		if(collisionInfo.transform.tag == "ground")
		{
			isControllable = false;
			snowEmitter.emit = false;
			penguinSlideSound.Stop();
		}
		
		if(collisionInfo.transform.tag == "collider_wall")
		{
			isTouchingWall = false;
		}
	}
	
	public virtual void OnCollisionEnter(Collision collisionInfo) {
		if (GameVars.gameMode == GameVars.isNormalRacing && collisionInfo.transform.tag == "ground")
		{
			isControllable = true;
				snowEmitter.minEmission = rigidbody.velocity.magnitude*snowEmissionRate;
				snowEmitter.maxEmission = rigidbody.velocity.magnitude*snowEmissionRate;
				snowEmitter.emit = true;
				penguinSlideSound.Play();
				// Pitch t is speed*0.1 - 1, clamped to 0..1. At speed 10 or less the pitch is the
				// initial one, at 15 it is +0.5, and at 20 or more it is +1.
				penguinSlideSound.pitch = Mathf.Lerp(penguinSlideSoundInitialPitch, penguinSlideSoundInitialPitch+1,rigidbody.velocity.magnitude * .1f - 1 ); // Placeholder value to increase pitch.
		}

		if(collisionInfo.transform.tag == "collider_wall")
		{
			isTouchingWall = true;
		}
	}

	public virtual void OnCollisionStay(Collision collisionInfo) {
		if (GameVars.gameMode == GameVars.isNormalRacing && collisionInfo.transform.tag == "ground")
		{
			isControllable = true;
			snowEmitter.minEmission = rigidbody.velocity.magnitude*snowEmissionRate;
			snowEmitter.maxEmission = rigidbody.velocity.magnitude*snowEmissionRate;
			snowEmitter.emit = true;
			if (!penguinSlideSound.isPlaying) penguinSlideSound.Play();
			// Same pitch curve as on landing. Play is only called when the sound has stopped, so
			// it does not restart every physics step.
			penguinSlideSound.pitch = Mathf.Lerp(penguinSlideSoundInitialPitch, penguinSlideSoundInitialPitch+1,rigidbody.velocity.magnitude * .1f - 1 );
		}

	}
		
	// Startjump on wayPoint's trigger enter
	public virtual void OnTriggerEnter(Collider collisionInfo) {
		if(collisionInfo.tag == "wayPoint")
		{
			// Only the waypoint with the expected number advances the count, so passing one out of
			// order or twice does nothing.
			if(collisionInfo.name == RuntimeServices.op_Addition("wayPoint",nextwayPoint))
				nextwayPoint += 1;
		}
		else if( collisionInfo.tag == "wayPointLast" )
		{
			if(collisionInfo.name == RuntimeServices.op_Addition("wayPoint",nextwayPoint))
				nextwayPoint += 1;
			snowEmitter.emit = false;
			GameVars.gameMode = GameVars.isEndJumping;
			GameVars.distanceOfJump = 0;
			GameVars.endTimeOfRace = Time.time;	// stop the timer, IF the player passed this point.
			// calculate the player's finishing place, they get the number of places they are from the end of the finish list -1.
			GameVars.place = 1 + GameVars.enemiesFinished;
		}
		else if(collisionInfo.tag == "ocean_surface" )
		{
			// does some ocean things
			if(GameVars.gameMode != GameVars.isFinished)
			{
				GameVars.gameMode = GameVars.isFinished;
				Vector3 splashPos = transform.position;
				splashPos.y = ocean.position.y;
				// instantiate a particle splash prefab
				Instantiate(splashParticlePrefab, splashPos, Quaternion.Euler(0,0,0));
				rigidbody.drag = oceanDrag;
				isControllable = false;
				timeStarted = Time.time;
				secondsUntilAnim = 1;
			}
		}
		// collect fish and boost the penguins speed
		else if( collisionInfo.tag == "fish" )
		{
			Destroy(collisionInfo.gameObject);
			fishGUITextBehavior.AddFish();
			GameVars.collectedFish++;
			fishBoostFromLastFrame = fishBoosterAmount*0.2f;
			fishSound.Play();
		}
		else if( collisionInfo.tag == "fish_booster" )
		{
			Destroy(collisionInfo.gameObject);
			fishGUITextBehavior.AddBoosterFish();
			GameVars.collectedFish ++;
			fishBoostFromLastFrame = fishBoosterAmount;
			fishSound.Play();
		}
		else if ( collisionInfo.tag == "pitwayPoint")
		{
			startPenguinJump();
		}
		else if ( collisionInfo.tag =="wayPointExtra")
		{
			nextwayPoint = 21;
		}
	} // End On Collision

	
	public virtual string MakeTimeString(float theTime)
	{
		// For example, 125.7 s gives minutes 2 and seconds 5, shown as "2:05". Fractions are
		// dropped.
		int minutes = Mathf.FloorToInt(theTime/60);
		int seconds =(int)(theTime - minutes*60);
		string viewableTime = null;
		if(seconds < 10)
			viewableTime = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty,minutes),":0"),seconds);
		else
			viewableTime = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty,minutes),":"),seconds);
		return viewableTime;
	}//End MakeTimeString
	
	public virtual int GetNextwayPoint()
	{
		return nextwayPoint;
	}//End GetNextwayPoint
}

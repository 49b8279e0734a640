/*
 * Drives a computer-controlled penguin racer. An integer gameMode selects which branch FixedUpdate
 * runs on each physics step: an intro idle, then a walk-and-jump start, then steered sliding
 * between numbered waypoints, then the final jump and floating in the ocean. OnTriggerEnter
 * advances the waypoint index and switches modes, the collision callbacks turn ground control,
 * snow and slide sound on and off, and startPenguinJump puts the racer back on its previous
 * waypoint. Waypoints are looked up by the name "wayPoint" plus a number, and the object tagged
 * wayPointLast stands in for any number that is not found. SetStartwayPointTransform must be
 * called before Start runs, because Start places the racer on that transform.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class Penguin_enemy_controller_script : MonoBehaviour {

public AudioSource penguinSquawkSound;
public AudioSource penguinSlideSound;
/// <summary>
/// Pitch read from the clip in Start; the collision handlers raise the pitch by up to 1 above this
/// value as speed increases.
/// </summary>
private float penguinSlideSoundInitialPitch;

public float secondsToJump = 2;
public float secondsToAnimateCrash = 2;
public float jumpStrength = 7.5f;
public float initialJumpStrength = 10;
public float turnStrength = 600;
public float speedMultiplier = 0.5f;
public GameObject splashParticlePrefab;
private float timeStarted;
private float controlDirection;
private Vector3 targetToLookAt;
private float targetToLookAtDampener = 0.1f;
private bool isControllable;
private float airControlAmount = 0.75f;
private Vector3 lookDampingVelocity = Vector3.zero;
private int nextwayPoint = 1;
public Transform floatPoint;
public float oceanDrag = 3;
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
private ocean_behavior oceanBehaviorScript;
private float curOceanHeight;
private Transform lastwayPoint;
private GameObject lastwayPointObj;
private int lastwayPointNumber;
public LayerMask groundLayerMask;

private float startTimeOfRace;
/// <summary>
/// 999999 means the racer has not finished yet. OnTriggerEnter compares against this exact value,
/// so the finish time is written only once.
/// </summary>
private float endTimeOfRace = 999999;
private bool levelHasStarted;

//ENUM
private int gameMode;
/// <summary>
/// Values compared against gameMode in FixedUpdate. isBeginning keeps the default 0.
/// </summary>
private int levelIntro = -1;
private int isBeginning;
private int justBegan = 1;
private int isEndJumping = 2;
private int isFinished = 3;
private int isCrashed = 4;
private int isRunningAndJumping = 5;
private int isNormalRacing = 6;
private float distanceOfJump;
private Vector3 lookPosition;
private Vector3 lookPositionTarget1;
private Vector3 lookPositionTarget2;

/// <summary>
/// World-space x shift added to both look targets while racing, set through SetSkillLevel.
/// </summary>
private float skillOffset;

private int startwayPointNumber;
private Transform startwayPointTransform;

private float timeForOpeningSquawk;
private float timeForEndSquawk;
private bool openSquawked;
private float idleAnimationPoint;

private GameObject nextwayPointObj;
private GameObject nextNextwayPointObj;

private Vector3 targetLookPos;
/// <summary>
/// Smooth time in seconds for SmoothDamp when the racer turns its facing toward its velocity.
/// </summary>
private float lookDamping = 0.3f;

private Vector3 forceVector = Vector3.zero;
private Vector3 targetDir;
private float angle;
private Quaternion rotation;
private GameVars gameVarsScript;

public IEnumerator Start() {
	startTimeOfRace=0;
	endTimeOfRace = 999999.0f;
	levelHasStarted = false;
	gameMode = levelIntro;
	nextwayPoint=1;
	isControllable = false;

	penguinSlideSoundInitialPitch = penguinSlideSound.pitch;

	// The scene must contain an object tagged levelControlTag that carries a GameVars component.
	gameVarsScript = (GameVars)GameObject.FindWithTag("levelControlTag").GetComponent("GameVars");

	// find the wayPoints
	lastwayPointObj = GameObject.FindWithTag("wayPointLast");
	// Reads the number after "wayPoint" in the name, one digit or more.
	lastwayPointNumber = int.Parse(lastwayPointObj.name.Substring(8));
	oceanObj = GameObject.FindWithTag("ocean_surface");
	oceanBehaviorScript=(ocean_behavior)oceanObj.GetComponent("ocean_behavior");

	if (!lastwayPointObj || !oceanObj){
		Debug.Log("Last wayPoint or ocean tag not set.");
	}

	ocean=oceanObj.transform;

	lastwayPoint=lastwayPointObj.transform;

	// Any waypoint number that has no matching object falls back to the last waypoint, so the look
	// targets are never left without an object.
	nextwayPointObj=GameObject.Find("wayPoint"+nextwayPoint);
	nextNextwayPointObj=GameObject.Find("wayPoint"+(nextwayPoint+1));
	if (!nextwayPointObj){ nextwayPointObj=lastwayPointObj; }
	if (!nextNextwayPointObj){ nextNextwayPointObj=lastwayPointObj; }

	// The integer overload of Random.Range returns 25 to 39, so the opening squawk comes 2.5 to
	// 3.9 seconds after start.
	timeForOpeningSquawk=Random.Range(25,40)*0.1f;
	isFacingBackward=false;
	animatedEndSquawk=false;
	isStanding=false;

	timeStarted=Time.time;
	
	Transform previouswayPointPosition=findPreviouswayPointPosition();

	Vector3 newPosition = transform.position;
	// Each axis adds the offset from footLevel to the root, so that footLevel, not the pivot, ends
	// up on the waypoint. For example, feet 0.5 below the pivot put the pivot 0.5 above the
	// waypoint.
	newPosition.x=previouswayPointPosition.position.x+(transform.position.x-footLevel.position.x);
	transform.position = newPosition;
	newPosition = transform.position;
	newPosition.y=previouswayPointPosition.position.y+(transform.position.y-footLevel.position.y);
	transform.position = newPosition;
	newPosition = transform.position;
	newPosition.z=previouswayPointPosition.position.z+(transform.position.z-footLevel.position.z);
	transform.position = newPosition;

	// animation
	animation["idle1"].normalizedTime=Random.Range(0,10)*0.1f;
	animation.Play("idle1");
	openSquawked=false;

	// slide sound
	float tempVolume = penguinSlideSound.volume;
	// The slide clip plays at 0.01 volume for half a second, then stops, and the saved volume is
	// put back.
	penguinSlideSound.volume = 0.01f;
	penguinSlideSound.Play();

	yield return new WaitForSeconds(.5f);

	penguinSlideSound.Stop();
	penguinSlideSound.volume = tempVolume;
}

public void FixedUpdate() {

		if (gameMode == levelIntro)
		{
			//custom3DS look
			transform.LookAt(findNextwayPoint());
			rigidbody.MoveRotation(Quaternion.LookRotation(transform.forward));

			// play the opening squawk
			if ( (timeStarted+timeForOpeningSquawk < Time.time) && openSquawked==false)
			{
				idleAnimationPoint=animation["idle1"].normalizedTime;
				animation.CrossFade("squawk");
				penguinSquawkSound.Play();
				openSquawked=true;
			}

			// if the squwak has stopped re-enter the idle animation
			if (openSquawked==true)
			{
				// Once the squawk clip is 80% through, idle resumes from the point saved when the
				// squawk began.
				if (animation["squawk"].normalizedTime > 0.8f ){

					animation["idle1"].normalizedTime=idleAnimationPoint;
					animation.CrossFade("idle1");
				}
			}

			// if the level has been going for x seconds, play the end squawk
			if ((timeStarted + 5 + Random.Range(-5,5)*0.1f < Time.time)){
				// :( quick reset
				startPenguinJump();
			}

		}
		else
		if (gameMode==isBeginning)
		{
			// before the countdown there is free movement 
			// but no control
			if ( timeStarted + secondsToJump > Time.time ){

				transform.LookAt(findNextwayPoint());
				rigidbody.MoveRotation(Quaternion.LookRotation(transform.forward));

				// InverseTransformDirection(forward) is local (0,0,1), and Translate works in self
				// space, so the penguin walks forward at speedMultiplier units per second.
				transform.Translate(transform.InverseTransformDirection(transform.forward)*speedMultiplier*Time.deltaTime);
			}
			else
			{

				// play the jump animation
				animation.CrossFade("jump");

				transform.Translate(transform.InverseTransformDirection(transform.forward)*speedMultiplier*Time.deltaTime);

				// climax of animation does the jump
				if (animation["jump"].normalizedTime > 0.42f ){
					gameMode=isNormalRacing;
					if (!levelHasStarted){
						startTimeOfRace=Time.time;
						levelHasStarted=true;
					}
					// Drag was set to 10 by startPenguinJump. It goes to zero for the slide.
					rigidbody.drag=0;
					Vector3 jumpDirection = new Vector3(0,0.75f,1);
					// (0,0.75,1) normalised is (0,0.6,0.8). With initialJumpStrength 10 this gives
					// a velocity change of (0,6,8). Later jumps use jumpStrength 7.5, giving
					// (0,4.5,6).
					if (nextwayPoint<=1){ jumpDirection=jumpDirection.normalized * initialJumpStrength; }
					else{ jumpDirection=jumpDirection.normalized*jumpStrength; }
					rigidbody.velocity=Vector3.zero;
					rigidbody.AddRelativeForce(jumpDirection, ForceMode.VelocityChange);
					isControllable = true;
				}
			}
		}
		else
		if (gameMode==isNormalRacing)
		{

			// create lookDirection target
			lookPositionTarget1=findNextwayPointPosition();
			lookPositionTarget1.x=lookPositionTarget1.x+skillOffset;
			lookPositionTarget2=findNextNextwayPointPosition();
			lookPositionTarget2.x=lookPositionTarget2.x+skillOffset;
			// The slerp factor is 1/distance to the next waypoint, so the aim shifts toward the
			// waypoint after it as the racer gets close. At 10 units t is 0.1, and at 1 unit or
			// less it reaches 1, because Vector3.Slerp clamps t.
			lookPosition=Vector3.Slerp(lookPositionTarget1,lookPositionTarget2,(1/Vector3.Distance(transform.position,lookPositionTarget1)));
			lookPosition.y=transform.position.y;
			// After y is flattened and the point is converted to local space, x is how far the
			// target lies to the side.
			lookPosition=transform.InverseTransformPoint(lookPosition);
			
			// For example, a target 4 units to the right gives 0.6, and 10 units gives 1.5, which
			// is clamped to 1.
			controlDirection=lookPosition.x*0.15f;
			
			if (controlDirection>1){ controlDirection=1; }
			else if (controlDirection<-1){ controlDirection=-1; }

			if (isControllable){
				// Sideways acceleration, for example 0.6 × 600 × 0.02 = 7.2, plus a backward pull
				// of -|controlDirection|, so turning also slows the racer.
				rigidbody.AddRelativeForce(new Vector3(controlDirection*turnStrength*Time.deltaTime,0,Mathf.Abs(controlDirection)*-1), ForceMode.Acceleration);
			}
			else{// air control
				// In the air the same push is scaled by airControlAmount, 0.75.
				rigidbody.AddRelativeForce(new Vector3(controlDirection*turnStrength*airControlAmount*Time.deltaTime,0,Mathf.Abs(controlDirection)*-1), ForceMode.Acceleration);
			}
			
			// Each axis of the facing is damped toward the velocity. LookRotation uses only the
			// direction, so the racer gradually faces where it is moving.
			targetLookPos.x = Mathf.SmoothDamp (transform.forward.x, rigidbody.velocity.x, ref lookDampingVelocity.x, lookDamping);
			targetLookPos.y = Mathf.SmoothDamp (transform.forward.y, rigidbody.velocity.y, ref lookDampingVelocity.y, lookDamping);
			targetLookPos.z = Mathf.SmoothDamp (transform.forward.z, rigidbody.velocity.z, ref lookDampingVelocity.z, lookDamping);
			rigidbody.MoveRotation(Quaternion.LookRotation(targetLookPos));

			}
			else
			if (gameMode==isCrashed)
			{
			// if crashed, play some anims then reset jump
				if ((timeStarted + secondsToAnimateCrash < Time.time)){
					// :( quick reset
					startPenguinJump();
				}
			}
			else
			if (gameMode==isEndJumping)
			{
			// Just crossed the finsh line
			distanceOfJump=Mathf.FloorToInt(Vector3.Distance(lastwayPoint.position,transform.position));
			}
			else
			if (gameMode==isFinished)
			{

			// this sets up the ocean force
			curOceanHeight=oceanObj.transform.position.y;

			// this makes the frister float like a beach ball
			forceVector=Vector3.zero;
			// Depth is ocean height minus floatPoint height. Below the surface the lift rises from
			// one body weight to 1.75 weights as depth goes from 0 to 0.5, with t = depth × 2,
			// clamped by Lerp. For example, with mass 1 and gravity 9.81, a depth of 0.25 gives
			// 13.49.
			if (curOceanHeight-floatPoint.position.y > 0){
				forceVector.y=Mathf.Lerp(-Physics.gravity.y * rigidbody.mass, -1.75f * Physics.gravity.y * rigidbody.mass, (curOceanHeight-floatPoint.position.y)*2);
			}
			else if(curOceanHeight-floatPoint.position.y < 0){
				// Above the surface the lift falls from one weight to zero over 0.25 units of
				// height.
				forceVector.y=Mathf.Lerp(-Physics.gravity.y * rigidbody.mass, 0, (curOceanHeight-floatPoint.position.y)*-4);
			}
			else{
				// At the surface, the lift exactly cancels gravity.
				forceVector.y=-Physics.gravity.y * rigidbody.mass;
			}
			rigidbody.AddForce(forceVector);

			// isStanding makes the crash clip start only on the first step in the water.
			if (isStanding==false){
				// the first bit after crossing the finsh line
				animation.CrossFade("crash");
				isStanding=true;
			}

			// make the frister turn arround to look back at the finish line only once its slown down
			if (rigidbody.velocity.magnitude<1 && isFacingBackward==false && isStanding==true && animation.IsPlaying("crash")==false)
			{
			
				// clamp y
				targetDir=lastwayPoint.position - transform.position;
				// Zeroing y keeps the turn flat, so the penguin does not pitch toward the
				// waypoint.
				targetDir.y=0;
				angle = Vector3.Angle(targetDir, transform.forward);
				// Get the rotation that points the z-axis forward, and the y-axis 'upwards'
				rotation = Quaternion.LookRotation(targetDir);
				// Turns a fraction, three times the frame time, of the remaining rotation each
				// step. This runs until the angle is under 5 degrees.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 3);

				if (angle<5){ 
					isFacingBackward=true;
					// The first end squawk comes 1.0 to 1.9 seconds after the penguin faces back.
					timeForEndSquawk=Random.Range(10,20)*0.1f;
					timeStarted=Time.time;
				}
			}

			// if facing back, play the casual animation
			if (isFacingBackward){
				// play the end going squawk
				if ((timeStarted + timeForEndSquawk-0.2f < Time.time) && (timeStarted + timeForEndSquawk+0.2f > Time.time)){
					if (animation.IsPlaying("squawk")==false){
						animation.CrossFade("squawk");
						timeStarted=Time.time;
						// Each squawk resets the clock and schedules the next one 2.0 to 14.9
						// seconds later.
						timeForEndSquawk=Random.Range(20,150)*0.1f;
					}
				}
				else if (animation.IsPlaying("squawk")==false && animation.IsPlaying("idle1")==false){
					// Idle restarts at a random point from 0.1 to 0.9 whenever neither clip is
					// playing.
					animation["idle1"].normalizedTime=Random.Range(1,10)*0.1f;
					animation.CrossFade("idle1");
				}
			}
		}
}

/// <summary>
/// Called at the end of the intro and after a crash. It sets gameMode to isBeginning and refreshes
/// timeStarted, so FixedUpdate runs the walk-then-jump sequence again.
/// </summary>
public void startPenguinJump(){
// crossed the start line

	//reset the damping
	lookDampingVelocity=Vector3.zero;

	// reset drag before plummet
	rigidbody.drag=10;

	isControllable=false;

	snowEmitter.emit=false;
	snowEmitter.ClearParticles();

	timeStarted=Time.time;
	// In the intro, Start has already placed the racer, so only later resets move it.
	if (gameMode != levelIntro)
	{

	//reset the position to the previouswaypoint
	Transform previouswayPointPosition=findPreviouswayPointPosition();
	Vector3 newPosition = transform.position;
	newPosition.x=previouswayPointPosition.position.x+(transform.position.x-footLevel.position.x);
	transform.position = newPosition;
	newPosition = transform.position;
	newPosition.y=previouswayPointPosition.position.y+(transform.position.y-footLevel.position.y);
	transform.position = newPosition;
	newPosition = transform.position;
	newPosition.z=previouswayPointPosition.position.z+(transform.position.z-footLevel.position.z);
	transform.position = newPosition;

	//look at the next wayPoint
	transform.LookAt(findNextwayPoint());

	}

	//animtion
	animation["walk"].normalizedTime=0.25f;
	animation.CrossFade("walk");
	gameMode=isBeginning;
}

/// <summary>
/// Resolves the waypoint behind nextwayPoint and snaps it to the ground below.
/// </summary>
public Transform findPreviouswayPointPosition() {
	GameObject previouswayPointObj;
	Transform previouswayPoint;
	
	// logic of searching for previous waypoint, cannot be 0
	if (nextwayPoint>1){
		previouswayPointObj=GameObject.Find("wayPoint"+(nextwayPoint-1));
		previouswayPoint=null;
		// is the wayPoint actually null?
		if (previouswayPointObj.tag=="wayPointLast")
		{ previouswayPointObj=GameObject.Find("wayPoint"+(nextwayPoint-2)); }

		previouswayPoint=previouswayPointObj.transform;
	}
	else
	{
		previouswayPoint=startwayPointTransform;
	}

	RaycastHit hit;
	// find ther real height of the ground based on the wayPoints being elevated
	if (Physics.Raycast(previouswayPoint.position, -Vector3.up, out hit,Mathf.Infinity,groundLayerMask.value)){
	// This writes the hit point into the waypoint's own Transform, so the waypoint object itself
	// is moved onto the ground.
	previouswayPoint.position=hit.point;
	}

	return previouswayPoint;
}

public Transform findNextwayPoint() {
	return nextwayPointObj.transform;
}

public Transform findNextNextwayPoint() {
	return nextNextwayPointObj.transform;
}

public Vector3 findNextwayPointPosition() {
	return nextwayPointObj.transform.position;
}

public Vector3 findNextNextwayPointPosition() {
	return nextNextwayPointObj.transform.position;
}

/// <summary>
/// Unlike findPreviouswayPointPosition, this returns the ground point without moving the waypoint.
/// A number of 0 or less returns the start position with no raycast.
/// </summary>
public Vector3 findwayPointPosition(int wayPoint) {
	GameObject wayPointObj;
	Vector3 returnVar;

	if (wayPoint >0){

	// A number at or past the last waypoint's number goes straight to the last waypoint.
	if (wayPoint<lastwayPointNumber){
		wayPointObj=GameObject.Find("wayPoint"+wayPoint);
		if (!wayPointObj){ wayPointObj=lastwayPointObj; }
	}
	else{ wayPointObj=lastwayPointObj; }

	RaycastHit hit;
	// find ther real height of the ground based on the wayPoints being elevated
	if (Physics.Raycast(wayPointObj.transform.position, -Vector3.up, out hit,Mathf.Infinity,groundLayerMask.value)){
	returnVar=hit.point;
	} else {
	returnVar=wayPointObj.transform.position;
	}

	}
	else{ returnVar=startwayPointTransform.position; }

	return returnVar;
}

/// <summary>
/// Rotates about the y axis by the given degrees. For example, (1,0,0) at 90 degrees gives
/// (0,0,-1), which matches Quaternion.Euler(0,90,0).
/// </summary>
public Vector3 rotateAroundyAxis(Vector3 originalPoint, float degrees){
Vector3 newPoint=new Vector3();
float theta=degrees*Mathf.Deg2Rad;
newPoint.x=originalPoint.x*Mathf.Cos(theta)+originalPoint.z*Mathf.Sin(theta);
newPoint.y=originalPoint.y;
newPoint.z=-1*originalPoint.x*Mathf.Sin(theta)+originalPoint.z*Mathf.Cos(theta);
return newPoint;
}

public void OnCollisionExit(Collision collisionInfo){
// Leaving the ground removes full steering, so FixedUpdate uses the reduced air push.
if (collisionInfo.transform.tag=="ground"){
	isControllable=false;
	snowEmitter.emit=false;
	penguinSlideSound.Stop();
}
}
public void OnCollisionEnter(Collision collisionInfo){
// Ground contact restores control only while racing, so landings during other modes are ignored.
if (gameMode == isNormalRacing && collisionInfo.transform.tag=="ground"){
	isControllable=true;
	// Snow emission is speed × 5, for example 50 particles at a speed of 10.
	snowEmitter.minEmission = rigidbody.velocity.magnitude*snowEmissionRate;
	snowEmitter.maxEmission = rigidbody.velocity.magnitude*snowEmissionRate;
	snowEmitter.emit=true;
	penguinSlideSound.Play();
	// t = speed × 0.1 − 1, so pitch stays at its starting value up to speed 10 and rises by the
	// full 1 at speed 20.
	penguinSlideSound.pitch = Mathf.Lerp(penguinSlideSoundInitialPitch,penguinSlideSoundInitialPitch+1,rigidbody.velocity.magnitude*0.1f-1);
}
}
public void OnCollisionStay(Collision collisionInfo){
if (gameMode == isNormalRacing && collisionInfo.transform.tag=="ground"){
	isControllable=true;
	snowEmitter.minEmission = rigidbody.velocity.magnitude*snowEmissionRate;
	snowEmitter.maxEmission = rigidbody.velocity.magnitude*snowEmissionRate;
	snowEmitter.emit=true;
	// Unlike OnCollisionEnter, this restarts the sound only when it is not already playing, so the
	// clip does not restart on every step.
	if (!penguinSlideSound.isPlaying) penguinSlideSound.Play();
	penguinSlideSound.pitch = Mathf.Lerp(penguinSlideSoundInitialPitch,penguinSlideSoundInitialPitch+1,rigidbody.velocity.magnitude*0.1f-1);
}
}

public void OnTriggerEnter(Collider collisionInfo){
if (collisionInfo.tag=="wayPoint"){

	// needed so that the wayPoint a jump behind doesnt increment off screen
	if (collisionInfo.name == "wayPoint"+nextwayPoint){
		
	nextwayPoint++;

	// this logic needed so that wayPoint which are null dont get searches, especially if the wayPoints
	// are out of order [ie wayPoint2,3 and 4, then wayPoint 8 which is the last wayPoint]
	if (nextwayPoint<lastwayPointNumber){ nextwayPointObj=GameObject.Find("wayPoint"+nextwayPoint); }
	else{ nextwayPointObj=lastwayPointObj; }
	if (!nextwayPointObj){ nextwayPointObj=lastwayPointObj; }

	// The waypoint after next is resolved the same way, with the same fallback to the last
	// waypoint.
	if (nextwayPoint+1<lastwayPointNumber){ nextNextwayPointObj=GameObject.Find("wayPoint"+(nextwayPoint+1)); }
	else{ nextNextwayPointObj=lastwayPointObj; }
	if (!nextNextwayPointObj){ nextNextwayPointObj=lastwayPointObj; }
	}
	
}
else
if (collisionInfo.tag=="wayPointLast"){
	//got to the end of the race, start the jump
	
	if(collisionInfo.name == "wayPoint"+nextwayPoint)
	{
	nextwayPoint++;
	}

	snowEmitter.emit=false;
	// FixedUpdate now only measures the jump distance until the racer hits the ocean.
	gameMode=isEndJumping;
	distanceOfJump=0; //reset
	// Shared counter across all racers; only the first time through the last waypoint counts.
	if (endTimeOfRace == 999999.0f){
	endTimeOfRace=Time.time;
	GameVars.enemiesFinished+=1;
	}
}
else
if (collisionInfo.tag=="ocean_surface"){
// Only the first contact with the ocean spawns a splash and switches to floating.
if (gameMode != isFinished) {
	gameMode=isFinished;
	Vector3 splashTrans=transform.position;
	// The splash sits at the water surface, directly under the racer.
	splashTrans.y=ocean.position.y;
	Instantiate(splashParticlePrefab,splashTrans,Quaternion.Euler(0,0,0));
	rigidbody.drag=oceanDrag;
	isControllable=false;
	timeStarted=Time.time;
	secondsUntilAnim=1;
}
}
}

public void SetSkillLevel(float skill){
	// Read in the racing branch of FixedUpdate, where it is added to the x of both waypoint
	// targets.
	skillOffset = skill;
}

public void SetStartwayPointTransform(Transform trans){
	startwayPointTransform = trans;
}

/// <summary>
/// Returns the number of the waypoint the racer is heading toward.
/// </summary>
public int GetNextwayPoint() {
	return nextwayPoint;
}
}

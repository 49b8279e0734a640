/*
 * Keeps a collectible fish a fixed height above the ground and spins it while it is on screen and
 * near the camera. Start drops it onto the ground layer with a downward raycast. FixedUpdate turns
 * it about Y and points its halo at the main camera.
 */
using UnityEngine;

[System.Serializable]
public class fish_behavior: MonoBehaviour {
	
	public  GameObject haloObj;
	
	public LayerMask groundLayerMask;
	
	bool enableSpin;
	
	float heightOffGround = 0.4f;
	
	float rotationSpeed = 360.0f;
	float curYRotation;
	
	Transform mainCameraTransform;
	public void Start (){
		
		distanceThreshold = 150.0f;
		
		
		// This later assignment wins, so the spin range is 65 units.
		distanceThreshold = 65.0f;
		enableSpin = false;
		
		curYRotation = Random.Range(0,360);
		
		mainCameraTransform = GameObject.FindWithTag("MainCamera").transform;
		
		RaycastHit hit  = new RaycastHit();
		
		// If the ray hits nothing, the fish keeps its placed height.
		if (Physics.Raycast(gameObject.transform.position, -Vector3.up, out hit, Mathf.Infinity, groundLayerMask))
		{
			Vector3 tempPosition = gameObject.transform.position;
			tempPosition.y = hit.point.y + heightOffGround;
			gameObject.transform.position = tempPosition;
		}
		
	}
	
	float distanceThreshold = 150.0f;
	
	public void FixedUpdate (){
		//when it is visible, spin it
		if (enableSpin && Vector3.Distance( mainCameraTransform.position, gameObject.transform.position) < distanceThreshold)
		{
			gameObject.transform.rotation = Quaternion.Euler(0, curYRotation, 0);
			
			// 360 degrees per second is one full turn each second, starting from a random angle.
			curYRotation = curYRotation + rotationSpeed * Time.deltaTime;
			
			haloObj.transform.LookAt(mainCameraTransform);
		}
		
	}
	
	
	
	public void OnBecameVisible (){
		enableSpin = true;
	}
	public void OnBecameInvisible (){
		enableSpin = false;
	}
}

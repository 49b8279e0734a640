/*
 * Drifts the object in a slow horizontal circle of radius 50 around its starting point, leaving
 * its height alone; the angle moves at -0.005 radians per second, so one turn takes about 1257
 * seconds.
 */
using UnityEngine;

public class endOceanBehavoir : MonoBehaviour {

	
	private Vector3 originalPosition;
	private float startTime;
	private float amplitude = 50;
	private float speed = -0.005f;
	
	private float originalOceanHeight;
	
	private Vector3 waveHandle = Vector3.zero;
	private float heightToReturn;
	
	private GameObject mainCameraObj;
	private float distanceThreshold = 150;
	
	
	// Use this for initialization
	void Start () {
		originalPosition = transform.position;
		startTime = Time.time;
		
		mainCameraObj = GameObject.FindWithTag("MainCamera");
		waveHandle = Vector3.zero;
	}
	
	void FixedUpdate () {
		// At the first step sin is 0 and cos is 1, so x stays put while z is pushed 50 units out.
		float posX = originalPosition.x + Mathf.Sin((Time.time - startTime) * speed) * amplitude;
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);
		
		float posZ = originalPosition.z + Mathf.Cos((Time.time - startTime) * speed) * amplitude;
		transform.position = new Vector3(transform.position.x, transform.position.y, posZ);
	}
}

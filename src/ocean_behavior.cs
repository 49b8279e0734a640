/*
 * Bobs the object up and down on a sine wave around the height it had at Start. FixedUpdate
 * advances a phase by waveSpeed per second and sets y to the start height plus sin(phase /
 * waveLength) times waveHeight, leaving x and z unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ocean_behavior: MonoBehaviour {
	
	
	Vector3 originalPosition;
	
	float startTime;
	
	float amplitude = 50.0f;
	float speed = 0.003f;
	
	
	Mesh oceanMesh;
	Vector3[] oceanVertices;
	
	float originalOceanHeight;
	
	public float waveHeight = 0.5f; 
	public float waveSpeed = 0.5f;
	public float waveLength = 1.0f; 
	Vector3 waveHandle; 
	float heightToReturn;
	
	
	GameObject mainCameraObj;
	
	
	float distanceThreshold = 150.0f;
	
	
	public void Start (){
		
		
		distanceThreshold = 150.0f;
		
		
		distanceThreshold = 65.0f;
		originalPosition = transform.position;
		startTime = Time.time;
		
		mainCameraObj = GameObject.FindWithTag("MainCamera");
			
		
		originalOceanHeight = transform.position.y;
		waveHandle = Vector3.zero;
	
	}
	
	public void FixedUpdate (){
		
		waveHandle.z += waveSpeed * Time.deltaTime;
			
			
		// With the defaults the height swings ±0.5 with a period of 2π / 0.5, about 12.6 seconds.
		float newY = originalOceanHeight + Mathf.Sin(waveHandle.z / waveLength) * waveHeight;
		
		Vector3 tempPosition = transform.position;
		tempPosition.y = newY;
		transform.position = tempPosition;
	}
}

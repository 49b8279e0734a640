/*
 * Declares ocean and camera fields but no methods, so it does nothing at runtime.
 */
using UnityEngine;

[System.Serializable]
public class float_behavior: MonoBehaviour {
	
	GameObject oceanObj;
	ocean_behavior oceanBehaviorScript;
	
	float curOceanHeight;
	float startHeight;
	
	GameObject mainCameraObj;
	
	float distanceThreshold = 150.0f;
	
	
}

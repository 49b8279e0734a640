/*
 * Counts trigger hits on objects tagged wayPoint in one static counter, reset to 1 in Start.
 */
using UnityEngine;

[System.Serializable]
public class Penguin_wayPoint_Behavior : MonoBehaviour {
	public static int nextwayPoint = 1;

public void Start() {
	nextwayPoint=1;
}

public void OnTriggerEnter(Collider other){
	if (other.tag=="wayPoint"){
		nextwayPoint++;
	}
}
}

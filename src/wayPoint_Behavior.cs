/*
 * Snaps each waypoint, except one tagged wayPointLast, down onto the first ground-layer surface
 * below it, plus a 0.01 offset; if no ground is hit, it stays where it is.
 */
using UnityEngine;

[System.Serializable]
public class wayPoint_Behavior : MonoBehaviour
{
	public LayerMask groundLayerMask;
	private float heightOffGround = 0.01f;
	
	// Use this for initialization
	public virtual void Start () 
	{
		RaycastHit hit = new RaycastHit();
		
		if(gameObject.tag != "wayPointLast")
			if(Physics.Raycast(gameObject.transform.position, - Vector3.up, out hit, Mathf.Infinity, groundLayerMask))
			{
				Vector3 position = gameObject.transform.position;
				position.y = hit.point.y+heightOffGround;
				gameObject.transform.position = position;
			}
	}
}

/*
 * Starts the swing animation at a random point from 1% to 99%, so the logs swing out of step.
 */
using UnityEngine;

[System.Serializable]
public class swinging_log_behavior : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start () 
	{
		animation["swing"].normalizedTime = Random.Range(1,100)* 0.01f;
		animation.Play("swing");
	}
}

using UnityEngine;

/// <summary>
/// Bobs this object's text up and down around its place while bobbingEnabled is true, and rests it
/// there while it is false.
/// </summary>
[System.Serializable]
public class GUI_textBobbingBehavior : MonoBehaviour
{
	/// <summary>
	/// Static, so one switch moves every bobbing text; Start resets it for each race.
	/// </summary>
	public static bool bobbingEnabled;

	private float bobHeight = 0.01f;
	private float bobSpeed = 10f;
	private Vector3 restPosition;

	public virtual void Start ()
	{
		bobbingEnabled = false;
		restPosition = transform.position;
	}

	public virtual void Update ()
	{
		Vector3 position = restPosition;
		if (bobbingEnabled)
			position.y += Mathf.Sin(Time.time * bobSpeed) * bobHeight;
		transform.position = position;
	}
}

using UnityEngine;

/// <summary>
/// Shows on this object's GUIText how many fish were picked up in this race.
/// </summary>
[System.Serializable]
public class GUI_textFishBehavior : MonoBehaviour
{
	private int fishCount;

	public virtual void Start ()
	{
		fishCount = 0;
		guiText.text = string.Empty + fishCount;
	}

	public virtual void AddFish ()
	{
		fishCount++;
		guiText.text = string.Empty + fishCount;
	}

	// A booster fish counts as one fish too; only its boost is bigger.
	public virtual void AddBoosterFish ()
	{
		AddFish();
	}
}

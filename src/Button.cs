using UnityEngine;

/// <summary>
/// A touch button on this object's GUITexture, such as the accelerator or the brake.
/// </summary>
public class Button : MonoBehaviour
{
	/// <summary>
	/// True while any finger lies on the picture, whatever the touch phase.
	/// </summary>
	public bool IsPressed()
	{
		foreach(Touch touch in Input.touches)
		{
			if(guiTexture.HitTest(touch.position))
			{
				return true;
			}
		}
		return false;
	}
}

using UnityEngine;

/// <summary>
/// On-screen steering wheel. A finger that lands on the picture holds it, and dragging that finger
/// round the centre turns the wheel by the angle swept. Released, it turns back to the middle.
/// </summary>
public class Wheel : MonoBehaviour
{
	public Texture2D wheel;
	
	/// <summary>
	/// Turn in degrees, positive anticlockwise; VehicleControl steers by -wheelAngle / maximumAngle,
	/// so a positive angle steers left.
	/// </summary>
	public static float wheelAngle;
	public static float maximumAngle = 90f;
	
	/// <summary>
	/// Degrees per second at which a released wheel returns to 0.
	/// </summary>
	private float returnSpeed = 180f;
	
	/// <summary>
	/// Centre and size in GUI coordinates (y down), read once when the component is created.
	/// </summary>
	private float x = Screen.width*0.15f;
	private float y = Screen.height*0.72f;
	private float size = Screen.height*0.4f;
	
	private int finger = -1;
	private float lastAngle;
	
	void Update()
	{
		bool held = false;
		foreach(Touch touch in Input.touches)
		{
			// Touches count y up from the bottom of the screen, the GUI counts it down from the top.
			Vector2 fromCentre = new Vector2(touch.position.x - x, touch.position.y - (Screen.height - y));
			float angle = Mathf.Atan2(fromCentre.y, fromCentre.x) * Mathf.Rad2Deg;
			if(finger < 0 && touch.phase == TouchPhase.Began && Mathf.Abs(fromCentre.x) < size/2 && Mathf.Abs(fromCentre.y) < size/2)
			{
				finger = touch.fingerId;
				lastAngle = angle;
			}
			if(touch.fingerId == finger && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				held = true;
				wheelAngle = Mathf.Clamp(wheelAngle + Mathf.DeltaAngle(lastAngle, angle), -maximumAngle, maximumAngle);
				lastAngle = angle;
			}
		}
		if(!held)
		{
			finger = -1;
			wheelAngle = Mathf.MoveTowards(wheelAngle, 0, returnSpeed * Time.deltaTime);
		}
	}
	
	void OnGUI()
	{
		// GUI turns are clockwise, so the anticlockwise wheel angle is drawn negated and then undone.
		GUIUtility.RotateAroundPivot(-wheelAngle, new Vector2(x, y));
		GUI.DrawTexture(new Rect(x-size/2, y-size/2, size, size), wheel);
		GUIUtility.RotateAroundPivot(wheelAngle, new Vector2(x, y));
	}
}

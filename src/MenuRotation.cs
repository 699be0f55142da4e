using UnityEngine;

public class MenuRotation : MonoBehaviour 
{

	public GameObject world;

	private Vector3 worldAngle;

	private void Start () 
	{
		worldAngle.y = 0f;
	}

	private void Update () 
	{
		// Schedules TurnWorld only when none is pending, so at most one call is ever queued.
		if(!IsInvoking("TurnWorld"))
		{
			// This turns the world by 0.5 degrees roughly every 0.01 s, but Invoke cannot fire
			// more than once per frame, so the real speed depends on frame rate.
			Invoke("TurnWorld" , 0.01f);
		}
	
	}

	private void TurnWorld()
	{
		worldAngle.y += 0.5f;
		world.transform.localEulerAngles = worldAngle;
	}
}

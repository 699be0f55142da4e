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
		// Schedules f only when none is pending, so at most one call is ever queued.
		if(!IsInvoking("f"))
		{
			// This turns the world by 0.5 degrees roughly every 0.01 s, but Invoke cannot fire
			// more than once per frame, so the real speed depends on frame rate.
			Invoke("f" , 0.01f);
		}
	
	}

	private void f()
	{
		worldAngle.y += 0.5f;
		world.transform.localEulerAngles = worldAngle;
	}
}

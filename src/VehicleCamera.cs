/*
 * Places the vehicle camera in one of three modes chosen by the static switchCam and widens the
 * field of view with VehicleControl.speed. Modes 0 and 1 follow behind the target at a fixed
 * pitch, easing yaw toward the target's heading and moving in when geometry blocks the view; mode
 * 2 snaps to a preset transform. While VehicleControl.viewPressed is true each mode uses an
 * alternative preset instead, so cameraswitchView needs at least four entries.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour {

	/// <summary>
	/// Values above 2 wrap to 0 at the start of Update, so incrementing it cycles 0, 1, 2.
	/// </summary>
	public static int switchCam = 2;
	
	//the target to follow
	public Transform target;
	public Transform[] cameraswitchView;
	
	//distance from target
	public float distance = 5.0f;
	
	//height of camera
	public float height = 5.0f;
	private int xAng;
	
	//soft-factor when following
	public float smooth = 0.3f;
	
	//mask for line-of-sight function
	public LayerMask lineOfSightMask = 0;
	
	//temporary variables for SmoothDampAngle function, do not modify
	private float yVelocity = 0.0f;
	private float xVelocity = 0.0f;
	
	
	void Update () 
	{
		// Speed 100 gives 65 degrees; 200 or more clamps to 70.
		camera.fieldOfView = Mathf.Clamp( (VehicleControl.speed/20) + 60, 60, 70);
		
		if (switchCam > 2)
			switchCam = 0;
		
		VehicleControl.swCam = switchCam;

		if(switchCam < 2 && VehicleControl.viewPressed == false){
			
			if(switchCam == 0){ distance = 7; height = 1.7f; }
			if(switchCam == 1){ distance = 11; height = 2.3f; }
			
			//camera position angle damping with fixed distance
			float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, 
                                                 ref yVelocity, smooth);
			float xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x, 
			                                     ref xVelocity, smooth);
			
			if(switchCam == 0) {xAng = 20; }
			if(switchCam == 1) {xAng = 28; }
			
			//rotate camera about the y axis (horizontal) and x (vertically!)
			transform.eulerAngles = new Vector3(xAng, yAngle, 0);
			
			// Points from the target back toward the camera, opposite the camera's forward.
			Vector3 dir = transform.rotation * -Vector3.forward;
			
			//adjust for any objects that block the line-of-sight
			float adjustedDistance = AdjustLineOfSight(target.position + new Vector3(0, height, 0), dir);
			transform.position = target.position + new Vector3(0, height, 0) + (dir * adjustedDistance);
					

		}
		else if(VehicleControl.viewPressed == false){

			transform.position = cameraswitchView[0].position;
			// Position snaps while rotation eases toward the preset by a fraction of deltaTime
			// times 10 each frame.
			transform.rotation = Quaternion.Lerp(transform.rotation, cameraswitchView[0].rotation, Time.deltaTime*10);

		}
		else
		{
			if(switchCam == 2){
				transform.position = cameraswitchView[1].position;
				transform.rotation = Quaternion.Lerp(transform.rotation, cameraswitchView[1].rotation, Time.deltaTime*10);
			}
			if(switchCam == 0){
				transform.position = cameraswitchView[2].position;
				transform.rotation = Quaternion.Lerp(transform.rotation, cameraswitchView[2].rotation, Time.deltaTime*10);
			}
			if(switchCam == 1){
			  	transform.position = cameraswitchView[3].position;
				transform.rotation = Quaternion.Lerp(transform.rotation, cameraswitchView[3].rotation, Time.deltaTime*10);
			}
		}
	}
	
	private float AdjustLineOfSight(Vector3 target, Vector3 direction)
	{
		RaycastHit hit;
		
		// Casts from the pivot above the target out to the full follow distance; a hit returns the
		// shorter distance so the camera sits in front of the obstacle.
		if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
		{
			return hit.distance;
		}
		else
		{
			return distance;
		}
	}
}

using UnityEngine;

/// <summary>
/// The race screen's own buttons: pause, and the camera view.
/// </summary>
public class Buttons : MonoBehaviour
{
	public Texture2D butPause, butPausePressed, butCamera, butCameraPressed;
	
	/// <summary>
	/// The pause request. Pause clears it on resume, so it is handed on only once per press.
	/// </summary>
	public static bool pauseRequest;
	
	private GUIStyle stPause = new GUIStyle();
	private GUIStyle stCamera = new GUIStyle();
	
	private float w = Screen.height*0.12f;
	private float h = Screen.height*0.12f;
	private float x = Screen.width*0.95f;
	private float yP = Screen.height*0.08f;
	private float yC = Screen.height*0.22f;
	
	void Start()
	{
		// Statics outlive a scene load, so a restarted race must not open paused.
		pauseRequest = false;
		
		stPause.normal.background = butPause;
		stPause.active.background = butPausePressed;
		
		stCamera.normal.background = butCamera;
		stCamera.active.background = butCameraPressed;
	}
	
	void Update()
	{
		// Handed on only while the game runs, so no stale request pauses it again after resume.
		if(pauseRequest && !Pause.pause)
		{
			Pause.pauseRequest = true;
		}
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(x-w/2,yP-h/2,w,h), string.Empty, stPause))
		{
			pauseRequest = true;
		}
		// VehicleCamera wraps values above 2 back to 0.
		if(GUI.Button(new Rect(x-w/2,yC-h/2,w,h), string.Empty, stCamera))
		{
			VehicleCamera.switchCam++;
		}
	}
}

/*
 * Static tuning numbers for the bot driver (ray ranges, distance weighting, reverse thresholds,
 * per-level scaling factors) that BotAI1 reads each frame.
 */
using UnityEngine;

public class BotAI : MonoBehaviour
{

	public static float kDistance = 2.0f;
	public static float rayDistance = 40.0f;
	public static float carRayDistance = 15.0f;
	public static float sideRayDistance = 0.5f;
	public static float maxOutWaySpeed = 60.0f;
	public static float stopReverseDistance = 1.5f;
	public static float stopReverseBackDistance = 0.1f;
	public static float kTorque = 1.045f;
	public static float kMaxSpeed = 1.07f;
	public static float difference = 0.5f;
	public static float maxLessening = 0.99f;
	public static float kReverseTorque = 0.65f;
}

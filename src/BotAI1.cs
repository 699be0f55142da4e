/*
 * Steers an AI car. Start scales its torque and top speed by the chosen level. Each frame, Update
 * reads the car's velocity and casts rays ahead against the fence and car layers. From the nearer
 * obstacle it picks a steer direction and a wheel-angle factor, steers back when the car faces the
 * wrong way, and runs a reverse mode that collisions switch on. Trigger callbacks count laps
 * through two checkpoints. The outputs, lap count and finish flag are static, so every instance of
 * the script writes the same fields.
 */
using UnityEngine;

public class BotAI1 : MonoBehaviour
{
	/// <summary>
	/// Wheel-angle factor 1 - 0.99*(distance/40): an obstacle at 0 gives 1, at 20 gives 0.505, at
	/// 40 gives 0.01.
	/// </summary>
	public static float wheelAng;
	public static float torque;
	private float basicTorque = 50.0f;
	private float Torque;
	public static float steer;
	public static float accel;
	private float distanceL;
	private float distanceR;
	private float distanceBL;
	private float distanceBR;
	private bool hitL;
	private bool hitR;
	private bool hitBL;
	private bool hitBR;
	private float basicMaxSpeed = 96.0f;
	/// <summary>
	/// MaxSpeed is the level-scaled cap, and maxSpeed is the cap used this frame, which drops to
	/// maxOutWaySpeed while the car is off its way.
	/// </summary>
	private float MaxSpeed;
	private float maxSpeed;
	public GameObject lazerR;
	public GameObject lazerL;
	public GameObject lazerBL;
	public GameObject lazerBR;
	public GameObject lazerLB;
	public GameObject lazerRB;
	public GameObject lazerML;
	public GameObject lazerMR;
	public GameObject lazerSL;
	public GameObject lazerSR;
	public static Collider ignored;
	public GameObject cube;
	public LayerMask car;
	public LayerMask fence;
	private bool reverse;
	/// <summary>
	/// Steer held while reversing: 1 or -1 is forced, and 0 keeps the steer computed earlier in the
	/// frame.
	/// </summary>
	private int direct;
	private bool outL;
	private bool outR;
	private bool outWay;
	/// <summary>
	/// Checkpoint progress: Cont1 sets 1 and Cont2 sets 2, and the finish trigger counts a lap only
	/// at 2.
	/// </summary>
	private int cont;
	/// <summary>
	/// Starts at 1, and reaching 4 means three laps were completed.
	/// </summary>
	public static int round;
	public static bool finish;
	public static float speedVectorX;
	public static float speedVectorZ;
	private float speed;

	void Start()
	{
		// Tag "1" sets torque 40 and speed 90, but any level from 1 to 10 below overwrites both.
		if (transform.tag == "1") {
			Countdown.start = true;
			Torque = 40;
			MaxSpeed = 90;
		}
		if (LvlMenu.lvl == 1) {
			Torque = basicTorque;
			MaxSpeed = basicMaxSpeed;
		}
		// Level n multiplies by kTorque and kMaxSpeed n-1 times; level 3 gives 50*1.045^2 ≈ 54.6
		// torque and 96*1.07^2 ≈ 109.9 top speed.
		if (LvlMenu.lvl == 2) {
			Torque = basicTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 3) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 4) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 5) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 6) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 7) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 8) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 9) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 10) {
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		// A level outside 1 to 10 leaves Torque and MaxSpeed at 0 unless the tag-"1" branch set
		// them.
		maxSpeed = MaxSpeed;
		reverse = false;
		outWay = false;
		cont = 0;
		round = 1;
		finish = false;
		direct = 0;
		ignored = cube.GetComponent<Collider>();
	}

	void Update()
	{
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;
		// Converts m/s to km/h, e.g. 25 m/s becomes 90.
		speed = rigidbody.velocity.magnitude * 3.6f;
		// While reversing, accel and torque are left to the reverse block below.
		if (!reverse) {
			accel = 0.0f;
			if (speed < maxSpeed && Countdown.start && !finish) {
				accel = 1.0f;
			}
			torque = Torque;
		}
		
		RaycastHit hit;
		// outL means the ML ray sees the inside fence and outR means the MR ray sees the outside
		// fence; both together mark the car as off its way.
		Ray rayML = new Ray(lazerML.transform.position, lazerML.transform.forward);
		outL = false;
		if (Physics.Raycast(rayML, out hit, BotAI.rayDistance, fence)) {
			if(hit.transform.tag == "FenceInside") {
				outL = true;
			}
		}
		Ray rayMR = new Ray(lazerMR.transform.position, lazerMR.transform.forward);
		outR = false;
		if (Physics.Raycast(rayMR, out hit, BotAI.rayDistance, fence)) {
			if(hit.transform.tag == "FenceOutside") {
				outR = true;
			}
		}
		// Front fence rays; a miss reads the full 40 so it never looks close.
		Ray rayL = new Ray(lazerL.transform.position, lazerL.transform.forward);
		hitL = false;
		distanceL = BotAI.rayDistance;
		if (Physics.Raycast(rayL, out hit, BotAI.rayDistance, fence)) {
			hitL = true;
			distanceL = hit.distance;
		}
		Ray rayR = new Ray(lazerR.transform.position, lazerR.transform.forward);
		hitR = false;
		distanceR = BotAI.rayDistance;
		if (Physics.Raycast(rayR, out hit, BotAI.rayDistance, fence)) {
			hitR = true;
			distanceR = hit.distance;
		}
		// A car within 15 replaces that side's fence reading with twice its distance, e.g. 6
		// becomes 12, so cars count as farther off than fences at equal range.
		Ray rayLB = new Ray(lazerLB.transform.position, lazerLB.transform.forward);
		if (Physics.Raycast(rayLB, out hit, BotAI.carRayDistance, car)) {
			hitL = true;
			distanceL = hit.distance * BotAI.kDistance;
		}
		Ray rayRB = new Ray(lazerRB.transform.position, lazerRB.transform.forward);
		if (Physics.Raycast(rayRB, out hit, BotAI.carRayDistance, car)) {
			hitR = true;
			distanceR = hit.distance*BotAI.kDistance;
		}
		// A side ray hitting anything within 0.5 clears the opposite side's hit, so the car does
		// not steer toward something right beside it.
		Ray raySL = new Ray(lazerSL.transform.position, lazerSL.transform.forward);
		if (Physics.Raycast(raySL, out hit, BotAI.sideRayDistance)) {
			hitR = false;
		}
		Ray raySR = new Ray(lazerSR.transform.position, lazerSR.transform.forward);
		if (Physics.Raycast(raySR, out hit, BotAI.sideRayDistance)) {
			hitL = false;
		}
		// outWay latches here and is cleared only further down, once both out flags are false.
		if (outL && outR) {
			outWay = true;
		}


		steer = 0.0f;
		if (!outWay) {
			// With one side hit, that side sets steer; if both are hit the nearer wins, e.g. L 10
			// and R 30 gives steer 1 and wheelAng 1-0.99*0.25 = 0.7525.
			if (hitL) {
				steer = 1.0f;
				wheelAng = 1-BotAI.maxLessening*(distanceL/BotAI.rayDistance);
			}
			if (hitR) {
				steer = -1.0f;
				wheelAng = 1-BotAI.maxLessening*(distanceR/BotAI.rayDistance);
			}
	
			if (hitL && hitR) {
				steer = 0.0f;
				if (distanceL < distanceR) {
					steer = 1.0f;
					wheelAng = 1-BotAI.maxLessening*(distanceL/BotAI.rayDistance);
				}
				if (distanceL > distanceR) {
					steer = -1.0f;
					wheelAng = 1-BotAI.maxLessening*(distanceR/BotAI.rayDistance);
				}
				// Within 0.5 of each other the car drives straight, though wheelAng keeps whatever
				// was last set.
				if(Mathf.Abs(distanceL-distanceR) < BotAI.difference) {
					steer = 0.0f;
				}
			}
		}


		maxSpeed = MaxSpeed;
		// Off its way the car is held to 60 and forced to steer 1 until neither middle ray sees
		// the wrong fence.
		if (outWay) {
			maxSpeed = BotAI.maxOutWaySpeed;
			steer = 1.0f;
			if(!outL && !outR) {
				outWay = false;
			}
		}

		// Reverse ends once both front distances reach 1.5. A probe that misses reads the full ray
		// distance.
		if (distanceL >= BotAI.stopReverseDistance && distanceR >= BotAI.stopReverseDistance) {
			reverse = false;
			direct = 0;
		}
		// Reverse drives backward at 65% torque, e.g. 32.5 at level 1.
		if (reverse) {
			accel = -1.0f;
			torque = Torque * BotAI.kReverseTorque;
			if(direct == 1) {
				steer = 1.0f;
			}
			if(direct == -1) {
				steer = -1.0f;
			}
			// Rear rays hit any layer; an obstacle behind closer than 0.1 ends reverse. distanceBL
			// and distanceBR change only on a hit.
			Ray rayBL = new Ray(lazerBL.transform.position, lazerBL.transform.forward);
			hitBL = false;
			if (Physics.Raycast(rayBL, out hit, BotAI.rayDistance)) {
				hitBL = true;
				distanceBL = hit.distance;
			}
			Ray rayBR = new Ray(lazerBR.transform.position, lazerBR.transform.forward);
			hitBR = false;
			if (Physics.Raycast(rayBR, out hit, BotAI.rayDistance)) {
				hitBR = true;
				distanceBR = hit.distance;
			}

			if(hitBL && distanceBL < BotAI.stopReverseBackDistance) {
				reverse = false;
			}
			if(hitBR && distanceBR < BotAI.stopReverseBackDistance) {
				reverse = false;
			}
		}
	}

	/// <summary>
	/// Checkpoints must be passed in order; touching Cont1 after Cont2 drops progress back to 1.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (collider.transform.name == "Cont1") {
			cont = 1;
		}
		if (collider.transform.name == "Cont2") {
			cont = 2;
		}
		if (collider.transform.name == "FinishCollider" && cont == 2) {
			round = round + 1;
			cont = 0;
			// On the fourth round the bot finishes and, while VehicleControl.finish is false,
			// increments VehicleControl.position.
			if(round == 4) {
				finish = true;
				if(!VehicleControl.finish) {
					VehicleControl.position++;
				}
			}
		}
	}

	void OnTriggerStay(Collider coll)
	{
	}

	/// <summary>
	/// Hitting a car or any fence starts reversing; the inside and outside fence tags also pick the
	/// steer direction.
	/// </summary>
	void OnCollisionEnter(Collision collider)
	{
		// Bot, Player and plain Fence hits leave direct unchanged, so steering while reversing
		// follows the last fence side hit, or the normal steer if direct is 0.
		if (collider.transform.tag == "Bot") {
			reverse = true;
		}
		if (collider.transform.tag == "Player") {
			reverse = true;
		}
		if (collider.transform.tag == "Fence") {
			reverse = true;
		}
		if (collider.transform.tag == "FenceInside") {
			reverse = true;
			direct = 1;
		}
		if (collider.transform.tag == "FenceOutside") {
			reverse = true;
			direct = -1;
		}
	}
}

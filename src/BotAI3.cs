/*
 * Drives one AI race car. Start picks engine torque and a speed cap from the level in LvlMenu.
 * Update then casts rays from the attached sensor objects and turns fence and car distances into
 * steer, accel, torque and wheelAng, which it publishes as static fields. A collision with a bot,
 * the player or a fence puts the car into reverse, steering in a direction set by the fence side
 * it hit, and Update ends the reverse once the rays show enough room. Trigger entries count
 * checkpoints and laps, and set finish after the third completed lap. The outputs and the lap
 * state are static, so every instance shares one copy.
 */
using UnityEngine;

public class BotAI3 : MonoBehaviour {

	/// <summary>
	/// Because these outputs are static, each instance overwrites them in its own Update, and
	/// readers see the values from whichever instance ran last.
	/// </summary>
	public static float wheelAng;
	public static float torque;
	float Torque;
	public static float steer;
	public static float accel;
	float distanceL;
	float distanceR;
	float distanceBL;
	float distanceBR;
	bool hitL;
	bool hitR;
	bool hitBL;
	bool hitBR;
	/// <summary>
	/// MaxSpeed is the level cap and is set once in Start. maxSpeed is the cap in force this frame,
	/// which drops to BotAI.maxOutWaySpeed while outWay is set.
	/// </summary>
	float MaxSpeed;
	float maxSpeed;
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
	/// <summary>
	/// These are the level 1 values. Each level above 1 multiplies them by BotAI.kTorque or
	/// BotAI.kMaxSpeed one more time.
	/// </summary>
	float basicTorque = 44;
	float basicMaxSpeed = 100;
	bool reverse;
	/// <summary>
	/// Set to 1 after hitting FenceInside and -1 after hitting FenceOutside, it picks the steer
	/// direction while reversing. It returns to 0 when both front distances read clear.
	/// </summary>
	int direct;
	bool outL;
	bool outR;
	bool outWay;
	/// <summary>
	/// Checkpoint progress: 1 after entering Cont1, 2 after entering Cont2. A finish crossing
	/// counts only when this is 2.
	/// </summary>
	int cont;
	public static int round;
	public static bool finish;
	public static float speedVectorX;
	public static float speedVectorZ;
	float speed;
	public LayerMask car;
	public LayerMask fence;

	void Start () { 
		// Any LvlMenu.lvl from 1 to 10 overwrites the values set here. For any other level on a
		// car without tag "1", Torque and MaxSpeed stay at zero.
		if (transform.tag == "1") {
			Countdown.start = true;
			Torque = 44;
			MaxSpeed = 98;
		}
		if (LvlMenu.lvl == 1) {
			Torque = basicTorque;
			MaxSpeed = basicMaxSpeed;
		}
		if (LvlMenu.lvl == 2) {
			// Level n applies each factor n-1 times, so level 3 gives Torque = 44 * kTorque *
			// kTorque.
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

		maxSpeed = MaxSpeed;
		reverse = false;
		outWay = false;
		cont = 0;
		round = 1;
		finish = false;
		direct = 0;
		ignored = cube.GetComponent<Collider>();
	
	}

	void Update ()
	{
		// Velocity magnitude is in metres per second, and multiplying by 3.6 gives km/h, the unit
		// compared against maxSpeed.
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;
		speed = rigidbody.velocity.magnitude * 3.6f;
		// While reversing, accel and torque are left to the reverse block further down.
		if (!reverse) {
			accel = 0;
			// The car drives forward only below the cap, after Countdown.start is set and before
			// finish.
			if (speed < maxSpeed && Countdown.start == true && finish == false) {
				accel = 1;
			}
			torque = Torque;
		}


		
		Ray rayML = new Ray (lazerML.transform.position, lazerML.transform.forward);
		RaycastHit hitLazerML;
		// The middle rays flag the car as off the way. ML must hit FenceInside and MR must hit
		// FenceOutside, and outWay is set only when both see their fence.
		outL = false;
		if (Physics.Raycast (rayML, out hitLazerML, BotAI.rayDistance, fence)) {
			if(hitLazerML.transform.tag == "FenceInside"){
				outL = true;
			}
		}

		Ray rayMR = new Ray (lazerMR.transform.position, lazerMR.transform.forward);
		RaycastHit hitLazerMR;
		outR = false;
		if (Physics.Raycast (rayMR, out hitLazerMR, BotAI.rayDistance, fence)) {
			if(hitLazerMR.transform.tag == "FenceOutside"){
				outR = true;
			}
		}



		Ray rayL = new Ray(lazerL.transform.position, lazerL.transform.forward);
		RaycastHit hitLazerL;
		this.hitL = false;
		// A side with no hit reads the full ray length, so it always counts as the farther side.
		this.distanceL = BotAI.rayDistance;
		if (Physics.Raycast (rayL, out hitLazerL, BotAI.rayDistance, fence)) {
			this.hitL = true;
			this.distanceL = hitLazerL.distance;
		}

		Ray rayR = new Ray(lazerR.transform.position, lazerR.transform.forward);
		RaycastHit hitLazerR;
		this.hitR = false;
		this.distanceR = BotAI.rayDistance;
		if (Physics.Raycast (rayR, out hitLazerR, BotAI.rayDistance, fence)) {
			this.hitR = true;
			this.distanceR = hitLazerR.distance;
		}

		Ray rayLB = new Ray(lazerLB.transform.position, lazerLB.transform.forward);
		RaycastHit hitLazerLB;
		// A car seen within carRayDistance replaces the fence reading for that side, with its
		// distance scaled by BotAI.kDistance.
		if (Physics.Raycast (rayLB, out hitLazerLB, BotAI.carRayDistance, car)) {
			this.hitL = true;
			this.distanceL = hitLazerLB.distance * BotAI.kDistance;
		}

		Ray rayRB = new Ray(lazerRB.transform.position, lazerRB.transform.forward);
		RaycastHit hitLazerRB;
		if (Physics.Raycast (rayRB, out hitLazerRB, BotAI.carRayDistance, car)) {
			this.hitR = true;
			this.distanceR = hitLazerRB.distance * BotAI.kDistance;
		}

		Ray raySL = new Ray(lazerSL.transform.position, lazerSL.transform.forward);
		RaycastHit hitLazerSL;
		// The side rays use no layer mask, so any collider within sideRayDistance cancels a hit on
		// the opposite side: SL clears hitR and SR clears hitL.
		if (Physics.Raycast (raySL, out hitLazerSL, BotAI.sideRayDistance)) {
			this.hitR = false;
		}

		Ray raySR = new Ray(lazerSR.transform.position, lazerSR.transform.forward);
		RaycastHit hitLazerSR;
		if (Physics.Raycast (raySR, out hitLazerSR, BotAI.sideRayDistance)) {
			this.hitL = false;
		}

		if (outL && outR) {
			outWay = true;
		}


		// Steer 1 turns away from a left obstacle and -1 away from a right one. wheelAng grows as
		// the obstacle gets closer: a hit at half rayDistance gives 1 - maxLessening/2.
		steer = 0;
		if (!outWay) {
			if (this.hitL) {
				steer = 1;
				wheelAng = 1-BotAI.maxLessening*(distanceL/BotAI.rayDistance);
			} 

			if (this.hitR) {
				steer = -1;
				wheelAng = 1-BotAI.maxLessening*(distanceR/BotAI.rayDistance);
			} 

			// With hits on both sides, the nearer side wins. Within BotAI.difference the car
			// steers straight, and wheelAng keeps its previous value.
			if(this.hitL && this.hitR){
				steer = 0;
				if(distanceL < distanceR){
					steer = 1;
					wheelAng = 1-BotAI.maxLessening*(distanceL/BotAI.rayDistance);
				}
				if(distanceL > distanceR){
					steer = -1;
					wheelAng = 1-BotAI.maxLessening*(distanceR/BotAI.rayDistance);
				}

				if(Mathf.Abs(distanceL-distanceR) < BotAI.difference){
					steer = 0;
				}
			}
		}

		maxSpeed = MaxSpeed;
		// Off the way, the car slows to the out-of-way cap and steers hard at 1, ignoring the
		// rays. It recovers only when neither middle ray sees its fence.
		if (outWay) {
			maxSpeed = BotAI.maxOutWaySpeed;
			steer = 1;
			if(outL == false && outR == false){
				outWay = false;
			}
		}

		// Checked before the reverse block, so a reverse started by a collision ends once both
		// sides read clear. A side with no hit this frame reads the full ray distance.
		if (distanceL >= BotAI.stopReverseDistance && distanceR >= BotAI.stopReverseDistance) {
			reverse = false;
			direct = 0;
		}
		// When direct is 0, the steer worked out by the forward logic carries into the reverse.
		if (reverse) {
			accel = -1;
			torque = Torque * BotAI.kReverseTorque;
			if(direct == 1){
				steer = 1;
			}
			if(direct == -1){
				steer = -1;
			}

			this.hitBL = false;
			Ray rayBL = new Ray(lazerBL.transform.position, lazerBL.transform.forward);
			RaycastHit hitLazerBL;
			// The rear rays use no layer mask. A hit on either side closer than
			// stopReverseBackDistance ends the reverse, but direct stays as it is.
			if (Physics.Raycast (rayBL, out hitLazerBL, BotAI.rayDistance)) {
				this.hitBL = true;
				this.distanceBL = hitLazerBL.distance;
			}
			
			this.hitBR = false;
			Ray rayBR = new Ray(lazerBR.transform.position, lazerBR.transform.forward);
			RaycastHit hitLazerBR;
			if (Physics.Raycast (rayBR, out hitLazerBR, BotAI.rayDistance)) {
				this.hitBR = true;
				this.distanceBR = hitLazerBR.distance;
			}
			
			if(this.hitBL && distanceBL < BotAI.stopReverseBackDistance){
				reverse = false;
			}
			
			if(this.hitBR && distanceBR < BotAI.stopReverseBackDistance){
				reverse = false;
			}
		}


	
	}

	/// <summary>
	/// A lap counts only after Cont1 or Cont2 and then Cont2 before FinishCollider. round is
	/// static, so finish crossings by every instance add to the same count. It starts at 1 and
	/// reaches 4 after three counted crossings.
	/// </summary>
	void OnTriggerEnter (Collider collider){

		if (collider.transform.name == "Cont1") {
			cont =1;
		}

		if (collider.transform.name == "Cont2") {
			cont =2;
		}

		if (collider.transform.name == "FinishCollider" && cont == 2) {
			round +=1;
			cont = 0;
			if(round == 4){
				finish = true;
				// VehicleControl.position goes up only while VehicleControl.finish is false.
				if(VehicleControl.finish == false){
				++VehicleControl.position;
				}
			}

		}
	}

	void OnTriggerStay (Collider coll)
	{
	
	}
		
		
		
		
		/// <summary>
		/// Only the two fence-side tags change direct. A hit with Bot, Player or Fence reverses
		/// with the last direct, which is 0 unless an earlier fence-side hit set it.
		/// </summary>
		void OnCollisionEnter (Collision collider)
	{
		if(collider.transform.tag == "Bot" || collider.transform.tag == "Player" || collider.transform.tag == "Fence" || collider.transform.tag == "FenceInside" || collider.transform.tag == "FenceOutside")
		{
			reverse = true;
		}
		if(collider.transform.tag == "FenceInside"){
			direct = 1;
		}
		if(collider.transform.tag == "FenceOutside"){
			direct = -1;
		}
	}

}

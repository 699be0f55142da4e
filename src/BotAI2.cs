/*
 * Drives an AI car from raycast sensors and writes its driving commands into static fields, so
 * every instance of this class shares one steer, accel, torque and wheelAng. Start sets the torque
 * and speed cap from the selected level. Each Update turns fence and car ray hits into those
 * commands. OnCollisionEnter sets the reverse flag and a steering side that the next Update obeys.
 * OnTriggerEnter counts laps through two checkpoints and the finish line.
 */
using UnityEngine;

public class BotAI2 : MonoBehaviour {

	public  static float wheelAng;
	public static float torque;
	private float Torque;
	public static float steer = 0;
	public static float accel=0;
	private float distanceL;
	private float distanceR;
	private float distanceBL;
	private float distanceBR;
	private bool hitL = false;
	private bool hitR = false;
	private bool hitBL = false;
	private bool hitBR = false;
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

	private float basicTorque = 44f;
	private float basicMaxSpeed = 94f;

	public static Collider ignored;
	public GameObject cube;

	private bool reverse;
	private int direct;
	private bool outL;
	private bool outR;
	private bool outWay;

	private int cont;
	public static int round=0;
	public static bool finish;
	public static float speedVectorX;
	public static float speedVectorZ;

	private float speed;

	public LayerMask car;
	public LayerMask fence;

	void Start () {
		// Countdown.start is set here. The values for tag "1" are overwritten by any level from 1
		// to 10 below, so they only survive for a level outside that range.
		if (transform.tag == "1") {
			Countdown.start = true;

			Torque = 38.0f;
			MaxSpeed = 96.0f;
		}

		// Level n multiplies the base values by kTorque and kMaxSpeed raised to the power n-1. For
		// example, with kTorque at 1.1, level 3 gives 44 * 1.21 = 53.24 torque. A level outside 1
		// to 10 on a car not tagged "1" leaves both values at 0.
		if (LvlMenu.lvl == 1) {
			Torque = basicTorque;
			MaxSpeed = basicMaxSpeed;
		}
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


		maxSpeed = MaxSpeed;
		reverse = false;
		outWay = false;
		cont = 0;
		// Round starts at 1, so three valid finish crossings bring it to 4 and end the race.
		round = 1;
		finish = false;
		direct = 0;

		ignored = cube.GetComponent<Collider> ();
	}

	void Update () {

		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;

		// Converts metres per second to km/h, so 25 m/s becomes 90. The result is compared with
		// maxSpeed.
		speed = rigidbody.velocity.magnitude * 3.6f;

		// While reversing, accel and torque keep the reverse values set further down instead of
		// being reset here.
		if (!reverse) {
			accel = 0.0f;
			if (speed < maxSpeed && Countdown.start && !finish) {				
				accel = 1.0f;
			} 
			torque = Torque;
		}

		Ray rayML = new Ray (lazerML.transform.position, lazerML.transform.forward);
		RaycastHit hitLazerML;
		// Both flags are rebuilt every frame; when both are true the car is treated as off its
		// way.
		outL = false;
		if(Physics.Raycast(rayML,out hitLazerML, BotAI.rayDistance, fence))
		{
			if (hitLazerML.transform.tag == "FenceInside") {
				outL = true;
			}
		}

		Ray rayMR = new Ray (lazerMR.transform.position, lazerMR.transform.forward);
		RaycastHit hitLazerMR;
		outR = false;
		if(Physics.Raycast(rayMR,out hitLazerMR, BotAI.rayDistance, fence))
		{
			if (hitLazerMR.transform.tag == "FenceOutside") {
				outR = true;
			}
		}

		Ray rayL = new Ray (lazerL.transform.position, lazerL.transform.forward);
		RaycastHit hitLazerL;
		hitL = false;
		// Defaulting to the full ray length makes a miss count as far away in the distance
		// comparisons below.
		distanceL = BotAI.rayDistance;
		if(Physics.Raycast(rayL,out hitLazerL, BotAI.rayDistance,fence))
		{
			hitL=true;
			distanceL = hitLazerL.distance;		
		}
		
		Ray rayR = new Ray (lazerR.transform.position, lazerR.transform.forward);
		RaycastHit hitLazerR;
		hitR = false;
		distanceR = BotAI.rayDistance;
		if(Physics.Raycast(rayR,out hitLazerR, BotAI.rayDistance,fence))
		{
			hitR=true;
			distanceR = hitLazerR.distance;
		}


		Ray rayLB = new Ray (lazerLB.transform.position, lazerLB.transform.forward);
		RaycastHit hitLazerLB;
	
		// A car hit overrides the fence reading on the same side, and its distance is scaled by
		// kDistance.
		if(Physics.Raycast(rayLB,out hitLazerLB,BotAI.carRayDistance,car))
		{
			hitL=true;
			distanceL = hitLazerLB.distance * BotAI.kDistance;
		}

		Ray rayRB = new Ray (lazerRB.transform.position, lazerRB.transform.forward);
		RaycastHit hitLazerRB;

		if(Physics.Raycast(rayRB,out hitLazerRB,BotAI.carRayDistance,car))
		{
			hitR=true;
			distanceR = hitLazerRB.distance * BotAI.kDistance;
		}
	
		Ray raySL = new Ray (lazerSL.transform.position, lazerSL.transform.forward);
		RaycastHit hitLazerSL;

		// The side rays use no layer mask, so any collider counts. A left side hit cancels the
		// right-side turn, and a right side hit cancels the left one.
		if(Physics.Raycast(raySL,out hitLazerSL,BotAI.sideRayDistance))
		{
			hitR=false;
		}		

		Ray raySR = new Ray (lazerSR.transform.position, lazerSR.transform.forward);
		RaycastHit hitLazerSR;
		
		if(Physics.Raycast(raySR,out hitLazerSR,BotAI.sideRayDistance))
		{
			hitL=false;
		}

		// outWay stays set across frames and is cleared only in the block further down, once both
		// flags drop.
		if(outL && outR)
		{
			outWay = true;
		}

		steer = 0;

		if(!outWay)
		{
			if(hitL)
			{
				steer = 1;
				// A nearer obstacle gives a larger wheel angle. Distance 0 gives 1, and full range
				// gives 1 - maxLessening. With maxLessening 0.5, half range gives 0.75.
				wheelAng = 1f - BotAI.maxLessening*(distanceL/BotAI.rayDistance);				
			}
			
			if(hitR)
			{
				steer = -1;
				wheelAng = 1f - BotAI.maxLessening*(distanceR/BotAI.rayDistance);
			}
			
			// Steers away from the nearer side. If the two distances differ by less than
			// BotAI.difference, steer returns to 0 while wheelAng keeps the last value assigned.
			if ( hitL && hitR )
			{
				steer = 0;
				if(distanceL < distanceR)
				{
					steer = 1;	
					wheelAng = 1f - BotAI.maxLessening*(distanceL/BotAI.rayDistance);
				}
					
				if(distanceL > distanceR)
				{
					steer = -1;
					wheelAng = 1f - BotAI.maxLessening*(distanceR/BotAI.rayDistance);
				}

				if(Mathf.Abs(distanceL - distanceR) < BotAI.difference)
				{
					steer = 0;
				}			
			}
		}



		maxSpeed = MaxSpeed;
		// While off the way, the speed cap drops and steer is forced to 1 every frame until
		// neither middle ray sees its fence tag.
		if(outWay)
		{
			maxSpeed = BotAI.maxOutWaySpeed;
			steer=1;	
			if(!outL && !outR)
			{
				outWay = false;
			}
		}



		
		// A fence ray that misses sets its distance to the full ray distance, so this test ends the
		// reverse once nothing is within range ahead.
		if(distanceL >= BotAI.stopReverseDistance && distanceR >= BotAI.stopReverseDistance)
		{
			reverse = false;
			// Resetting direct means a later reverse steers straight unless a new inside or
			// outside fence collision sets a side.
			direct=0;
		}

		// A collision sets reverse between frames, but the test above can clear it again in the
		// same frame before this block runs.
		if(reverse)
		{		
			accel=-1;
			torque = Torque * BotAI.kReverseTorque;

			if(direct == 1)
			{
				steer = 1;
			}
			
			if(direct == -1)
			{
				steer = -1;
			}

			Ray rayBL = new Ray (lazerBL.transform.position, lazerBL.transform.forward);
			RaycastHit hitLazerBL;
			hitBL = false;
			// The back rays have no layer mask, and their distances are only trusted when the
			// matching hit flag is set this frame.
			if(Physics.Raycast(rayBL,out hitLazerBL,BotAI.rayDistance))
			{
				hitBL=true;
				distanceBL = hitLazerBL.distance;
			}

			Ray rayBR = new Ray (lazerBR.transform.position, lazerBR.transform.forward);
			RaycastHit hitLazerBR;
			hitBR = false;
			if(Physics.Raycast(rayBR,out hitLazerBR,BotAI.rayDistance))
			{
				hitBR=true;
				distanceBR = hitLazerBR.distance;
			}

			// Reversing stops as soon as either back ray finds something closer than
			// stopReverseBackDistance.
			if(hitBL && distanceBL<BotAI.stopReverseBackDistance)
			{
				reverse = false;
			}

			if(hitBR && distanceBR<BotAI.stopReverseBackDistance)
			{
				reverse = false;
			}
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		// Passing Cont2 arms the finish line; passing Cont1 afterwards sets cont back to 1 and
		// disarms it.
		if (collider.transform.name == "Cont1") {
			cont = 1;		
		}
		if (collider.transform.name == "Cont2") {
			cont = 2;
		}
		
		if (collider.transform.name == "FinishCollider") {
			// A finish crossing only counts once Cont2 has been reached, and it resets cont so the
			// next lap has to pass Cont2 again.
			if(cont==2)
			{
				round++;
				cont=0;
				if(round==4)
				{
					finish = true;
					// The finishing position is only advanced while the player has not finished
					// yet.
					if(!VehicleControl.finish)
					{
						VehicleControl.position++;
					}
				}
			}
		}
	}

	void OnTriggerStay(Collider coll)
	{
	}
	
	void OnCollisionEnter(Collision collider)
	{			
		// Hitting a car or any fence starts reversing. Only the inside and outside fence tags
		// choose a steering side; a plain "Fence" hit keeps the previous side.
		if (collider.transform.tag == "Bot" ||collider.transform.tag == "Player"|| collider.transform.tag == "Fence" || collider.transform.tag == "FenceInside" || collider.transform.tag == "FenceOutside") {
			reverse = true;
		}
	
		if (collider.transform.tag == "FenceInside") {
			direct= 1;
		}
		
		if (collider.transform.tag == "FenceOutside") {
			direct= -1;
		}

	}
}

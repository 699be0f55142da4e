/*
 * Steers one AI race car from raycast sensors and writes its throttle, torque and steering into
 * static fields shared by all BotAI7 instances. Start scales torque and top speed by the chosen
 * level and resets lap state. Each Update then reads fence and car rays to pick throttle and a
 * steer direction, and it handles recovery from the wrong side of the fence and reversing after a
 * crash. OnCollisionEnter starts the reversing, and OnTriggerEnter tracks checkpoints and laps
 * until the race is finished.
 */
using UnityEngine;

public class BotAI7 : MonoBehaviour {
	//Skrypt sterujący pojazdem.
	public static float wheelAng;
	public static float torque;
	private float Torque;
	public static float steer;
	public static float accel;
	private float distanceL, distanceR, distanceBL, distanceBR;
	private bool hitL, hitR, hitBL, hitBR;
	private float MaxSpeed, maxSpeed;
	public GameObject lazerR, lazerL, lazerBL, lazerBR, lazerLB, lazerRB, lazerML, lazerMR, lazerSL, lazerSR;
	public static Collider ignored;
	public GameObject cube;
	private bool reverse;
	/// <summary>
	/// Holds the steering used while reversing: 1 after hitting FenceInside, -1 after FenceOutside.
	/// At 0, the reverse block leaves the earlier steer in place.
	/// </summary>
	private int direct;
	private bool outL, outR, outWay;
	/// <summary>
	/// Holds the last checkpoint reached (0, 1 or 2). The finish trigger counts a lap only at 2 and
	/// then sets it back to 0.
	/// </summary>
	private int cont;
	public static int round;
	public static bool finish;
	public static float speedVectorX, speedVectorZ;
	private float speed;
	public LayerMask car, fence;

	//Bazowe wartości dla poziomu 1
	private float basicTorque = 48f;
	private float basicMaxSpeed = 98f;

	void Start () {
		// Only the object tagged 1 starts the countdown. Its 40 and 90 are kept only if
		// LvlMenu.lvl is not 1 to 10, since each level block overwrites both values.
		if(transform.tag=="1")
		{
			Countdown.start=true;
			//bazowe wartości BotAI7
			Torque=40f;
			MaxSpeed=90f;
		}
		
		// Level n multiplies the base by n−1 factors: level 1 gives Torque 48 and MaxSpeed 98, and
		// level 4 gives 48 × kTorque³ and 98 × kMaxSpeed³.
		if(LvlMenu.lvl == 1)
		{
			Torque = basicTorque;
			MaxSpeed = basicMaxSpeed;
		}
		if(LvlMenu.lvl == 2)
		{
			Torque = basicTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 3)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 4)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 5)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 6)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 7)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 8)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 9)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		if(LvlMenu.lvl == 10)
		{
			Torque = basicTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque*BotAI.kTorque;
			MaxSpeed = basicMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed*BotAI.kMaxSpeed;
		}
		
		// maxSpeed is the working cap that recovery lowers, and MaxSpeed holds the level value it
		// goes back to each frame.
		maxSpeed = MaxSpeed;
		reverse = false;
		outWay = false;
		cont = 0;
		// round and finish are static, so every instance's Start resets the shared lap state.
		round = 1;
		finish = false;
		direct = 0;
		// The static ignored field takes this instance's cube collider, and each later Start
		// replaces it.
		ignored = cube.GetComponent<Collider>();
	}

	void Update () {
		//Hamowanie silnikiem.
		speedVectorX = rigidbody.velocity.x;
		speedVectorZ = rigidbody.velocity.z;
		
		// Converts m/s to km/h by × 3.6 before comparing with the cap, so 20 m/s reads as 72.
		speed = rigidbody.velocity.magnitude * 3.6f;
		// Outside reversing, throttle is full only while under the cap, after the countdown has
		// started and before finishing; at or above the cap it drops to 0.
		if(reverse==false)
		{
			accel = 0f;
			if(speed < maxSpeed && Countdown.start && finish==false)
			{
				accel = 1f;
			}
			torque = Torque;
		}
		
		//Sprawdzanie, czy pojazd nie jest po złej stronie bandy.
		Ray rayML = new Ray(lazerML.transform.position, lazerML.transform.forward);
		RaycastHit hitLazerML;
		// The flags reset each frame. outL needs a FenceInside hit on the left middle ray, and
		// outR needs a FenceOutside hit on the right one.
		outL = false;
		if (Physics.Raycast(rayML, out hitLazerML, BotAI.rayDistance, fence))
		{
			if(hitLazerML.transform.tag=="FenceInside")
			{
				outL=true;
			}
		}
		
		Ray rayMR = new Ray(lazerMR.transform.position, lazerMR.transform.forward);
		RaycastHit hitLazerMR;
		outR = false;
		if (Physics.Raycast(rayMR, out hitLazerMR, BotAI.rayDistance, fence))
		{
			if(hitLazerMR.transform.tag=="FenceOutside")
			{
				outR=true;
			}
		}
		
		//Sprawdzenie odlegości lasera od przeszkody.
		hitL = false;
		// Without a hit, the distance stays at rayDistance, the weakest steering input and a clear
		// reading for the reverse check.
		distanceL = BotAI.rayDistance;
		Ray rayL = new Ray (lazerL.transform.position, lazerL.transform.forward);
		RaycastHit hitLazerL;
		if (Physics.Raycast(rayL, out hitLazerL, BotAI.rayDistance, fence)){
			hitL = true;
			distanceL = hitLazerL.distance;
		}

		hitR = false;
		distanceR = BotAI.rayDistance;
		Ray rayR = new Ray (lazerR.transform.position, lazerR.transform.forward);
		RaycastHit hitLazerR;
		if (Physics.Raycast(rayR, out hitLazerR, BotAI.rayDistance, fence)){
			hitR = true;
			distanceR = hitLazerR.distance;
		}

		//Wykrywanie pojazdów.
		Ray rayLB = new Ray (lazerLB.transform.position, lazerLB.transform.forward);
		RaycastHit hitLazerLB;
		if (Physics.Raycast(rayLB, out hitLazerLB, BotAI.carRayDistance, car))
		{
			hitL = true;
			distanceL = hitLazerLB.distance*BotAI.kDistance;
		}
		
		Ray rayRB = new Ray (lazerRB.transform.position, lazerRB.transform.forward);
		RaycastHit hitLazerRB;
		if (Physics.Raycast(rayRB, out hitLazerRB, BotAI.carRayDistance, car))
		{
			hitR = true;
			distanceR = hitLazerRB.distance*BotAI.kDistance;
		}
		
		// These unmasked side rays react to any collider. A left-side hit cancels hitR, a
		// right-side hit cancels hitL, and the distances are kept.
		Ray raySL = new Ray (lazerSL.transform.position, lazerSL.transform.forward);
		RaycastHit hitLazerSL;
		if (Physics.Raycast(raySL, out hitLazerSL, BotAI.sideRayDistance))
		{
			hitR=false;
		}
		Ray raySR = new Ray (lazerSR.transform.position, lazerSR.transform.forward);
		RaycastHit hitLazerSR;
		if (Physics.Raycast(raySR, out hitLazerSR, BotAI.sideRayDistance))
		{
			hitL=false;
		}
		
		//Sprawdzenie, czy oba laser-y są po złej stronie bandy.
		if(outL && outR)
		{
			outWay = true;
		}

		//Wyznaczanie kierunku skrętu.
		steer=0f;
		if(outWay==false)
		{
			if(hitL)
			{
				steer=1f;
				wheelAng = 1f - BotAI.maxLessening * (distanceL/BotAI.rayDistance);
			}
			if(hitR)
			{
				steer=-1f;
				wheelAng = 1f - BotAI.maxLessening * (distanceR/BotAI.rayDistance);
			}
			// When both sides report, the closer one wins, and a gap under BotAI.difference means
			// no turn.
			if(hitL && hitR)
			{
				steer=0f;
				if(distanceL < distanceR)
				{
					steer=1f;
					wheelAng = 1f - BotAI.maxLessening * (distanceL/BotAI.rayDistance);
				}
				if(distanceL > distanceR)
				{
					steer=-1f;
					wheelAng = 1f - BotAI.maxLessening * (distanceR/BotAI.rayDistance);
				}
				if(Mathf.Abs(distanceL-distanceR)<BotAI.difference)
				{
					steer=0f;
				}
			}
		}
		
		//Powrót na tor jeśli laser-y są po złej stronie bandy.
		maxSpeed = MaxSpeed;
		// During recovery, steer is forced to 1 and speed is capped at maxOutWaySpeed. outWay
		// clears only when neither outL nor outR is set.
		if(outWay)
		{
			maxSpeed = BotAI.maxOutWaySpeed;
			steer = 1f;
			if(outL==false && outR==false)
			{
				outWay = false;
			}
		}
		
		//Sprawdzenie odlegości lasera od przeszkody po cofaniu
		if(distanceL >= BotAI.stopReverseDistance && distanceR >= BotAI.stopReverseDistance)
		{
			// A ray that misses reads the full ray distance. Clearing reverse here,
			// before the block below, resumes driving in the same frame.
			reverse = false;
			// Clearing direct means a later Bot, Player or Fence collision reverses with the
			// computed steer.
			direct = 0;
		}
		
		//Cofanie jeśli pojazd jest zablokowany.
		if(reverse)
		{
			// Reverse continues only while a side distance stays below stopReverseDistance, since
			// the earlier check clears it.
			accel = -1f;
			torque = Torque * BotAI.kReverseTorque;
			// A nonzero direct replaces the steer chosen above, even the recovery steer.
			if(direct==1)
			{
				steer = 1f;
			}
			if(direct==-1)
			{
				steer = -1f;
			}
			//Sprawdzenie odlegości lasera od przeszkody po cofaniu
			hitBL = false;
			Ray rayBL = new Ray (lazerBL.transform.position, lazerBL.transform.forward);
			RaycastHit hitLazerBL;
			if (Physics.Raycast(rayBL, out hitLazerBL, BotAI.rayDistance)){
				hitBL = true;
				distanceBL = hitLazerBL.distance;
			}
		
			hitBR = false;
			Ray rayBR = new Ray (lazerBR.transform.position, lazerBR.transform.forward);
			RaycastHit hitLazerBR;
			if (Physics.Raycast(rayBR, out hitLazerBR, BotAI.rayDistance)){
				hitBR = true;
				distanceBR = hitLazerBR.distance;
			}
			
			if(hitBL && distanceBL < BotAI.stopReverseBackDistance)
			{
				reverse = false;
			}
			if(hitBR && distanceBR < BotAI.stopReverseBackDistance)
			{
				reverse = false;
			}
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		//Wykrywanie przejechania przez kontrolną linię. Śledzenia ukończonych okrążeń pojazdu.
		//Wyznaczanie zajętego miejsca na podium.
		if(collider.transform.name=="Cont1")
		{
			cont = 1;
		}
		if(collider.transform.name=="Cont2")
		{
			cont = 2;
		}
		// The finish counts only after Cont2. Passing Cont1 again after Cont2 drops cont to 1, so
		// that crossing adds no lap.
		if(collider.transform.name=="FinishCollider" && cont==2)
		{
			round++;
			cont = 0;
			// Starting from round 1, the fourth value means three laps done. finish then stops
			// throttle, and VehicleControl.position rises only if VehicleControl.finish is false.
			if(round == 4)
			{
				finish = true;
				if(VehicleControl.finish == false)
				{
					VehicleControl.position++;
				}
			}
		}
	}
	
	void OnTriggerStay(Collider coll)
	{
	
	}
	
	/// <summary>
	/// Bot, Player and every fence contact start a reverse. FenceInside and FenceOutside also choose
	/// the reverse steering direction.
	/// </summary>
	void OnCollisionEnter(Collision collider)
	{
		//Sterowanie cofaniem i jego kierunkiem jeżeli pojazd zderzy się z:
		if(collider.transform.tag=="Bot" || collider.transform.tag=="Player" || collider.transform.tag=="Fence" || collider.transform.tag=="FenceInside" || collider.transform.tag=="FenceOutside")
		{
			reverse = true;
		}
		// Only the two fence-side tags change direct. Other collision tags keep the old value
		// until Update clears it.
		if(collider.transform.tag=="FenceInside")
		{
			direct=1;
		}
		if(collider.transform.tag=="FenceOutside")
		{
			direct=-1;
		}
	}
}

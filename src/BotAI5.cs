using UnityEngine;

/// <summary>
/// Steers one rival car from raycasts each frame and publishes steer, accel, torque and wheelAng
/// through static fields. Every BotAI5 instance therefore shares one set of outputs, one lap count
/// and one finish flag.
/// </summary>
public class BotAI5 : MonoBehaviour 
{
	
	public static float wheelAng;//wheel turn angle
	public static float torque;//wheel torque
	float Torque;
	public static float steer, accel;//will a car accelerate, will a car turn
	
	float distanceL, distanceR;//distance to left/right fence by straigth-line 
	float distanceBL, distanceBR; //distance to left/right fence by backward straigth-line 

	bool hitL, hitR;   // where a fence is detected(Left/Right)
	bool hitBL, hitBR; // where a fence is detected (Backward Left/Right)
	
	float MaxSpeed; 
	float maxSpeed; 
	
	public GameObject lazerR, lazerL, lazerBL, lazerBR, lazerLB, lazerRB, lazerML, lazerMR, lazerSL, lazerSR;//ray origins of Bot
	public static Collider ignored;//Hash for ability to drive throght the other cars
	public GameObject cube;
	bool reverse;                         //var indicate will be bot move backward to follow race
	int direct;                           //indicate to which side bot must turn
	bool outL, outR;                      //indicate will be bot come in fence or route
	bool outWay;                          //indicate will be bot run over route
	int cont;                             //indicate will be bot pass the route before finish
	public static int round;              //round number of race
	public static bool finish;            //indicate will a car pass the race
	public static float speedVectorX, speedVectorZ;//Vector of velocity of a car
	float speed;                          //vel-ty value
	
	public LayerMask car, fence;          //indicate obstacles types for Raycast method

	float basicTorque = 52f;              //Basic torque and max speed of this bot
	float basicMaxSpeed = 102f;


	void Start()
	{		 
		// For levels 1 to 10 the level branches below overwrite this Torque and MaxSpeed, so 40
		// and 90 stay only with any other level.
		if(transform.tag == "1")          //just for freezing bot at the begining
		{
			Countdown.start = true;
			Torque = 40f;	
			MaxSpeed = 90f;
		}
		
		// Level n scales the base by kTorque and kMaxSpeed raised to n-1. Level 3 gives 52 *
		// kTorque^2 torque and 102 * kMaxSpeed^2 km/h. A level outside 1 to 10 leaves both at zero
		// unless the tag "1" branch set them.
		if (LvlMenu.lvl == 1) //to adjust this bots relevant absolute speed
		{
			Torque = basicTorque;
			MaxSpeed = basicMaxSpeed;
		}
		if (LvlMenu.lvl == 2)
		{
			Torque = basicTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 3)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 4)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 5)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 6)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 7)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
		if (LvlMenu.lvl == 8)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}
						
		if (LvlMenu.lvl == 9)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}

		if (LvlMenu.lvl == 10)
		{
			Torque = basicTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque * BotAI.kTorque;
			MaxSpeed = basicMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		}

			
		maxSpeed = MaxSpeed;
				
		//vars initialization
		reverse = false;
		outWay = false;
		
		//initialization of cont var and round
		cont = 0;
		// round starts at 1, so the third counted lap brings it to 4 and ends the race.
		round = 1;

		finish = false;
		
		direct = 0;
		// This field is static, so the last bot to run Start decides which collider is stored.
		ignored = cube.GetComponent<Collider>();  //bot collider initialization for next ignoring it on some obstacle

	}
	
	
	
	void Update() 
    {
		speedVectorX = rigidbody.velocity.x;//Speed vector initialization
		speedVectorZ = rigidbody.velocity.z;
		
		// Velocity is in metres per second, so 30 m/s gives 108 km/h, above the level 1 cap of
		// 102, and accel stays 0.
		speed = rigidbody.velocity.magnitude * 3.6f; //Conversion to km/h
		
		if (!reverse)					// if a car dont go down
		{
			accel = 0;
			// maxSpeed here still holds the value set in the previous frame, so the outWay cap
			// limits acceleration from the next frame on. Forward drive stops once the car has
			// finished.
			if (speed < maxSpeed && Countdown.start && !finish)//if dont finish
			{
				accel = 1;//go
			}
			torque = Torque;
		}

		// Right middle lazer
		RaycastHit hitLazerMR;
       	Ray rayMR = new Ray(lazerMR.transform.position, lazerMR.transform.forward);//create a ray
		outR = false;                          //indicator - generated ray notify bot about fence detection
		if ( Physics.Raycast(rayMR, out hitLazerMR, BotAI.rayDistance, fence) ) //if ray detect fence
		{
			if (hitLazerMR.transform.tag == "FenceOutside")  //if fence is outside fence
			{
			  	outR = true; //indicate that bot going out the track
			} 
		} //Right middle lazer
		
		// Left middle lazer
		RaycastHit hitLazerML;
       	Ray rayML = new Ray(lazerML.transform.position, lazerML.transform.forward);//create a ray
		outL = false;                          //indicator - generated ray notify bot about fence detection
		if ( Physics.Raycast(rayML, out hitLazerML, BotAI.rayDistance, fence) )
		{
			if (hitLazerML.transform.tag == "FenceInside") //if fence is inside fence
			{
			  	outL = true;   //indicate that bot going out the track
			} 
		} //Left middle lazer
		
		//left lazer
		RaycastHit hitLazerL;
       	Ray rayL = new Ray(lazerL.transform.position, lazerL.transform.forward);
		hitL = false;   //indicator - generated ray notice bot about fence detection
		distanceL = BotAI.rayDistance;
		if (Physics.Raycast(rayL, out hitLazerL, BotAI.rayDistance, fence))
        {
         	hitL = true;       
			// A ray that misses leaves the full ray distance, which the reverse-stop check below
			// reads.
			distanceL = hitLazerL.distance;    //fence is accessed by ray
		} // end left lazer
		
		// right lazer //the same as above
		RaycastHit hitLazerR;
       	Ray rayR = new Ray(lazerR.transform.position, lazerR.transform.forward);
		hitR = false;
		distanceR = BotAI.rayDistance;
		if (Physics.Raycast(rayR, out hitLazerR, BotAI.rayDistance, fence))
       	{
         	hitR = true;
			distanceR = hitLazerR.distance;
		} // end right lazer
		
		//left back lazer
		RaycastHit hitLazerLB;
       	Ray rayLB = new Ray(lazerLB.transform.position, lazerLB.transform.forward);
		// The car rays run after the fence rays, so a nearby car replaces the fence distance on
		// that side, scaled by kDistance.
		if(Physics.Raycast(rayLB, out hitLazerLB, BotAI.carRayDistance, car))
        {
         	hitL = true;
			distanceL = hitLazerLB.distance * BotAI.kDistance;
		}
		//end left back lazer
		
		//right back lazer
		RaycastHit hitLazerRB;
       	Ray rayRB = new Ray(lazerRB.transform.position, lazerRB.transform.forward);
		if(Physics.Raycast(rayRB, out hitLazerRB, BotAI.carRayDistance, car))
        {
         	hitR = true;
			distanceR = hitLazerRB.distance * BotAI.kDistance;
		}//end right back lazer
		
		
	
		//side lazer right//needs for surprice others obstacles 
		RaycastHit hitLazerSL;
       	Ray raySL = new Ray(lazerSL.transform.position, lazerSL.transform.forward);
		// This ray has no layer mask, so any collider within sideRayDistance counts. A hit on
		// lazerSL clears hitR and one on lazerSR clears hitL, which overrides both fence and car
		// hits on that side.
		if(Physics.Raycast(raySL, out hitLazerSL, BotAI.sideRayDistance))
        {
         	hitR = false;
		}	//end side lazer
		
		//side lazer left
		RaycastHit hitLazerSR;
       	Ray raySR = new Ray(lazerSR.transform.position, lazerSR.transform.forward);
		if(Physics.Raycast(raySR, out hitLazerSR, BotAI.sideRayDistance)) 
        {
         	hitL = false;
		}//end side lazer
		
	
		//OutWay - indicator of a situation when bot is out of road
		if (outL && outR)//if fences in the both sides
		{	outWay = true; }//indicate this
			

		// -- Reactions ---
		
		steer = 0;  //values shows a steer position
		
		//outWay - usual situation
		if (!outWay) //if bot is run on road
		{
			if (hitL) 
			{ 
				steer = 1; 
				
				// The closer the fence, the sharper the turn. At distance 0 wheelAng is 1, at half
				// of rayDistance it is 1 - maxLessening / 2, and at full range it is 1 -
				// maxLessening.
				wheelAng = 1 - BotAI.maxLessening * (distanceL / BotAI.rayDistance);
			} 
			
			// This is checked after hitL, so with hits on both sides it wins until the block below
			// decides.
			if (hitR) 
			{ 
				steer = -1; 
				
				wheelAng = 1 - BotAI.maxLessening * (distanceR / BotAI.rayDistance);
			}
			
				
			
			if (hitL && hitR) //if lazers detect fences at the same time
			{ 
				steer = 0; 
				// The car turns away from the nearer side, and equal distances leave steer at 0.
				if (distanceL < distanceR) 
				{ 
					steer = 1; 
					
					wheelAng = 1 - BotAI.maxLessening * (distanceL / BotAI.rayDistance);
				}
				else if (distanceL > distanceR) 
				{ 
					steer = -1; 
					
					wheelAng = 1 - BotAI.maxLessening * (distanceR / BotAI.rayDistance);
				}
				
				if (Mathf.Abs(distanceL - distanceR) < BotAI.difference) //we should it because will be a car turning round without this
				{
					steer = 0;
				}
					
			}
		}  
		//end outWay - usual situation
		
		
		//when car is run at fence - it should run lonelier
		maxSpeed = MaxSpeed; 
		// maxSpeed was reset to the level value just above, so leaving outWay restores the normal
		// cap.
		if (outWay)
		{
			 maxSpeed = BotAI.maxOutWaySpeed;
			 // While outWay holds, steer is forced to 1 and the avoidance steering above is
			 // skipped.
			 steer = 1;               //correction of steering for bot when it out of track
			 if (!outL && !outR)      //but it will run off if something in future without this check
			 {
				  outWay = false;     // if bot already don't fir to individ. fences
			 }
		}		
		//end if car is run at fence - it should run lonelier
		
	
		if (distanceL >= BotAI.stopReverseDistance && distanceR >= BotAI.stopReverseDistance)    //when backward moving is over
		{
			// This runs before the reverse block, so reversing ends as soon as both stored
			// distances reach stopReverseDistance. direct is cleared only here.
			reverse = false;
			direct = 0;
		}
		
		if (reverse) //when backward moving is on - different torque and steering is set
		{
			accel = -1;
			// accel -1 replaces the forward value, and the forward block at the top of Update is
			// skipped while reverse is true.
			torque = Torque * BotAI.kReverseTorque;
			
			if (direct == 1) //for inside fence punch
			{
				steer = 1;
			}
			
			if (direct == -1) //for outside fence punch
			{
				steer = -1;
			}
			
			//lazers for detect straigth how a player more far from backward of a car
			RaycastHit hitLazerBL;
       		Ray rayBL = new Ray(lazerBL.transform.position, lazerBL.transform.forward);
			hitBL = false;
			// The back rays have no layer mask, so any collider within stopReverseBackDistance
			// behind ends reversing. Their distances are measured only while reversing.
			if (Physics.Raycast(rayBL, out hitLazerBL, BotAI.rayDistance)) 
				{
         			hitBL = true;
					distanceBL = hitLazerBL.distance;
				} //end left back lazer
			
					
			RaycastHit hitLazerBR;
       		Ray rayBR = new Ray(lazerBR.transform.position, lazerBR.transform.forward);
			hitBR = false;
			if (Physics.Raycast(rayBR, out hitLazerBR, BotAI.rayDistance))
       			{
         			hitBR = true;
					distanceBR = hitLazerBR.distance;
				} //end right back lazer
			
			//if backward lazers detect an obstacle close behind, the car stops reversing
			if (hitBL && distanceBL < BotAI.stopReverseBackDistance)
			{
				reverse = false;        
			}
			if (hitBR && distanceBR < BotAI.stopReverseBackDistance)
			{
				reverse = false;
			}
		}		
	} 
	
	void OnTriggerEnter(Collider collider)  //finish detection mechanism
	{
		if (collider.transform.name == "Cont1")
		{
			cont = 1;
		}
		
		if (collider.transform.name == "Cont2")
		{
			cont = 2;
		}
		
		// A lap counts only when Cont2 was the last checkpoint entered. Crossing the finish twice
		// adds nothing, because cont is reset to 0.
		if (collider.transform.name == "FinishCollider" && cont == 2) 
		{ 
			round++; 
			cont = 0; 
		
			if (round == 4)
			{
				finish = true;
				// position grows only while VehicleControl.finish is false.
				if (VehicleControl.finish == false) //just counter for finishing drivers
				{
					VehicleControl.position++;
				}
			}
		}
	}
	
	void OnTriggerStay(Collider coll)//unused method
	{
	}
	
	void OnCollisionEnter(Collision collider) //in case bot is collides something
	{
		//backward moving for any case - to give room for overtake for player
		if ((collider.transform.tag == "Bot") || (collider.transform.tag == "Player") || (collider.transform.tag == "Fence") || (collider.transform.tag == "FenceInside") || (collider.transform.tag == "FenceOutside"))
		{
			// FenceInside and FenceOutside also set the steering side used while reversing.
			reverse = true;
		}
		
		if (collider.transform.tag == "FenceInside") //bot give bigger distance to fence
		{
			direct = 1;
		}
		
		if (collider.transform.tag == "FenceOutside") //bot give bigger distance to fence
		{
			direct = -1;
		}
	}
	
}

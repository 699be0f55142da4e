/*
 * Drives the player's car with four Unity WheelColliders and shares its state with other scripts
 * through static fields. Start picks strength, tire grip and centre of mass for the car chosen in
 * Menu.car, builds one collider per wheel mesh and resets race flags. FixedUpdate reads button,
 * tilt or steering-wheel input and works out drift and off-track flags from velocity and two
 * raycasts. It then runs gear selection, engine RPM and torque, and drives brakes, friction,
 * steering and wheel visuals. Trigger callbacks count laps through two checkpoints, and collisions
 * subtract damage from Health.currentHP.
 */
using UnityEngine;

public class VehicleControl: MonoBehaviour 
{
	/// <summary>
	/// Static fields outlive a scene load, so Start resets the race-state statics each time a car
	/// is spawned.
	/// </summary>
	public static bool stopLight;
	public static float steer;
	bool drift;
	int cont;
	public static int round;
	public static bool finish;
	public static bool crash;
	/// <summary>
	/// Default stats per car model, used while the matching upgrade level in TiresTexts, MotorTexts
	/// or BodyTexts is 0; otherwise the upgraded current value is read instead.
	/// </summary>
	public static float car1TiresGrip=110f, car2TiresGrip=100f, car3TiresGrip=125f, car4TiresGrip=133f, car5TiresGrip=142f;
	public static int car1Power=45, car2Power=55, car3Power=70, car4Power=82, car5Power=96;
	public static float car1Strength=80f, car2Strength=120f, car3Strength=135f, car4Strength=180f, car5Strength=225f;
	bool drift2 = false;
	/// <summary>
	/// driftAng is the heading difference in degrees above which the car counts as drifting,
	/// forwardDistance is the raycast length for the fence checks, and kDamage scales every
	/// collision damage.
	/// </summary>
	float driftAng=20f, forwardDistance=80f, kDamage=0.15f;
	public GameObject cube, lazerL, lazerR;
	public static Collider ignored;
	public static Collider carCollider;
	public static bool rightDirect;
	float direct, y;
	public static Vector3 destroyed;
	public static Quaternion des;
	public static bool explosion;
	public static int position;
	/// <summary>
	/// Steering source: 0 takes device tilt, 1 takes the on-screen steering wheel; any other value
	/// leaves steer unchanged by input.
	/// </summary>
	public static int sw=1;
	public static Vector3 carPosition;
	public static float carRotation;
	public static float speedVectorX, speedVectorZ;
	AudioSource source;
	public static int swCam;
	bool outL=false, outR=false;
	public static bool outWay=false;
	float distanceL, distanceR;
	bool hitL=false, hitR=false;
	private float k2;
	private float kGrip;
	
	public Button accelBut, brakeBut, backView;
	public static bool accelPressed, viewPressed;
	
	/// <summary>
	/// One brake-smoke object per wheel, indexed the same as wheels and created lazily on first
	/// ground contact.
	/// </summary>
	GameObject[] Particle = new GameObject[4];

	public bool showNormalGizmos;
	public GameObject checkForActive1;
	public Transform wheelFR, wheelFL, wheelBR, wheelBL, carSteer;
	public Light[] brakeLights;
	public GameObject brakeParticle;

	//WheelData
	class WheelData
	{
		public Transform transform;
		public GameObject go;
		public WheelCollider col;
		public Vector3 startPos;
		public float rotation;
		public float maxSteer;
		public bool motor;
		public float curY;
	}

	/// <summary>
	/// Per-step friction limits: F and B are sideways values for front and back wheels, FF and BF
	/// are forward values for front and back wheels.
	/// </summary>
	float asymptoteF, extremumF, asymptoteB, extremumB, asymptoteBF, extremumBF, asymptoteFF, extremumFF;

	public float suspensionDistance = 0.20f;
	public float springs = 1000.0f;
	public float dampers = 2.0f;
	public bool AutomaticWheelRadius=true;
	public float wheelRadius = 0.25f;
	public float brakeTorque = 300;
	public float wheelWeight=3.0f;
	public Vector3 shiftCentre = new Vector3(0,-0.25f,0);
	public float maxSteerAngle = 40.0f;
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2500;
	public float idleRPM = 500;
	public float stiffness = 0.5f;
	/// <summary>
	/// Index 0 is reverse (negative ratio), indices 1 to 5 are forward gears, so currentGear ranges
	/// over 0 to gears.Length-1.
	/// </summary>
	public float[] gears = new float[]{-10.0f, 9.0f, 6.0f, 4.5f, 3.0f, 2.5f};
	public bool automatic = true;
	public JWheelDrive wheelDrive;
	bool hBrake=false;
	[HideInInspector]
	public int currentGear = 1;
	public static float accel;
	public static bool brake;
	private float torque;
	float shiftDelay;
	AudioSource audioSource;
	[HideInInspector]
	public float motorRPM;
	public static float speed;

	float wantedRPM;

	float curRotation;
	float brackF=0;
	/// <summary>
	/// Torque multiplier looked up by motorRPM in steps of efficiencyTableStep RPM; for example
	/// 1800 RPM gives index 7 and a factor of 1.
	/// </summary>
	float[] efficiencyTable = new float[] {0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 1f, 1f, 0.95f, 0.8f, 0.7f, 0.6f, 0.5f, 0.45f, 0.4f, 0.36f, 0.33f, 0.3f, 0.2f, 0.1f, 0.05f};
	float efficiencyTableStep = 250;
	WheelData[] wheels;

	//init wheel data
	WheelData SetWheelParams(Transform wheel, float maxSteer, bool motor, float curY)
	{
		// Builds a new WheelCollider object under the car at the wheel mesh position; the mesh
		// itself stays separate and is moved each step from the collider's data.
		if(wheel==null) throw new System.Exception("wheel not connected to script!");
		WheelData data = new WheelData();

		//create WheelCollider attach it to vehicle transform
		GameObject go = new GameObject("WheelCollider");
		go.transform.parent = transform;
		
		go.transform.position = wheel.position;
		go.transform.eulerAngles=transform.eulerAngles;
		
		curY=wheel.transform.localPosition.y;
		// A temporary WheelCollider on the mesh provides the radius, which is copied to the real
		// collider before the temporary one is destroyed.
		wheel.transform.gameObject.AddComponent<WheelCollider>();
		WheelCollider col = go.AddComponent<WheelCollider>();
		col.transform.localScale = wheel.transform.localScale;
		col.radius=wheel.transform.GetComponent<WheelCollider>().radius;
		Destroy(wheel.transform.GetComponent<WheelCollider>());
		col.motorTorque = 0;

		data.transform = wheel;
		data.curY = curY;
		data.go = go;
		data.col = col;
		data.startPos = go.transform.localPosition;
		data.maxSteer = maxSteer;
		data.motor = motor;

		return data;
	}

	void Start () 
	{
		stopLight=false;
		steer=0;
		hBrake=false;
		accel=0;
		brake=false;
		crash=false;
		cont=0;
		round=1;
		finish=false;
		explosion=false;
		position=1;
		// k2 scales collision damage inversely with body strength; car 1 at level 0 has strength
		// 80, so k2 = 100/80 = 1.25.
		if(Menu.car==1){
			if(BodyTexts.car1Lvl==0){
				k2=100f/car1Strength;
			}
			else{
				k2=100f/BodyTexts.currentStrength1;
			}
		}
		if(Menu.car==2){
			if(BodyTexts.car2Lvl==0){
				k2=100f/car2Strength;
			}
			else{
				k2=100f/BodyTexts.currentStrength2;
			}
		}
		if(Menu.car==3){
			if(BodyTexts.car3Lvl==0){
				k2=100f/car3Strength;
			}
			else{
				k2=100f/BodyTexts.currentStrength3;
			}
		}
		if(Menu.car==4){
			if(BodyTexts.car4Lvl==0){
				k2=100f/car4Strength;
			}
			else{
				k2=100f/BodyTexts.currentStrength4;
			}
		}
		if(Menu.car==5){
			if(BodyTexts.car5Lvl==0){
				k2=100f/car5Strength;
			}
			else{
				k2=100f/BodyTexts.currentStrength5;
			}
		}
		// kGrip is tire grip as a fraction, for example 110 becomes 1.1, and later raises the
		// sideways friction limits.
		if(Menu.car==1){
			if(TiresTexts.car1Lvl==0){
				kGrip=car1TiresGrip/100f;
			}
			else{
				kGrip=TiresTexts.currentTiresGrip1/100f;
			}
		}
		if(Menu.car==2){
			if(TiresTexts.car2Lvl==0){
				kGrip=car2TiresGrip/100f;
			}
			else{
				kGrip=TiresTexts.currentTiresGrip2/100f;
			}
		}
		if(Menu.car==3){
			if(TiresTexts.car3Lvl==0){
				kGrip=car3TiresGrip/100f;
			}
			else{
				kGrip=TiresTexts.currentTiresGrip3/100f;
			}
		}
		if(Menu.car==4){
			if(TiresTexts.car4Lvl==0){
				kGrip=car4TiresGrip/100f;
			}
			else{
				kGrip=TiresTexts.currentTiresGrip4/100f;
			}
		}
		if(Menu.car==5){
			if(TiresTexts.car5Lvl==0){
				kGrip=car5TiresGrip/100f;
			}
			else{
				kGrip=TiresTexts.currentTiresGrip5/100f;
			}
		}
		source=GetComponent<AudioSource>();
		ignored=cube.GetComponent<Collider>();
		carCollider = GetComponent<Collider>();
		checkForActive1.SetActive(true);
		// Lowering the centre of mass per car model; its z component is rewritten every physics
		// step from throttle.
		if(Menu.car==1){
			shiftCentre.y=-0.6f;
		}
		if(Menu.car==2){
			shiftCentre.y=-0.6f;
		}
		if(Menu.car==3){
			shiftCentre.y=-0.8f;
		}
		if(Menu.car==4){
			shiftCentre.y=-0.7f;
		}
		if(Menu.car==5){
			shiftCentre.y=-0.3f;
		}
		//car data
		wheels = new WheelData[4];
		// Wheels 0 and 1 are the front pair and get steering; 2 and 3 are the back pair with
		// maxSteer 0. Which pair is motorised follows wheelDrive.
		bool front = wheelDrive==JWheelDrive.Front || wheelDrive==JWheelDrive.All;
		bool back = wheelDrive==JWheelDrive.Back || wheelDrive==JWheelDrive.All;
		wheels[0]=SetWheelParams(wheelFR, maxSteerAngle, front, wheelFR.localPosition.y);
		wheels[1]=SetWheelParams(wheelFL, maxSteerAngle, front, wheelFL.localPosition.y);
		wheels[2]=SetWheelParams(wheelBR, 0, back, wheelBR.localPosition.y);
		wheels[3]=SetWheelParams(wheelBL, 0, back, wheelBL.localPosition.y);

		foreach(WheelData wheel in wheels) 
		{		
			WheelCollider col = wheel.col;
			col.suspensionDistance = suspensionDistance;
			JointSpring spring = col.suspensionSpring;
			spring.spring=springs;
			spring.damper = dampers;
			col.suspensionSpring = spring;
			if(!AutomaticWheelRadius) col.radius = wheelRadius;
			col.mass = wheelWeight;
			// Initial friction curves; FixedUpdate overwrites the forward and sideways curves
			// every step.
			WheelFrictionCurve friction = col.forwardFriction;
			friction.asymptoteValue = 10000.0f;
			friction.extremumSlip = 2.0f;
			friction.asymptoteSlip = 20.0f;
			friction.stiffness = stiffness;
			col.forwardFriction = friction;		
			friction = col.sidewaysFriction;
			friction.asymptoteValue = 10000.0f;
			friction.asymptoteSlip = 2.0f;
			friction.stiffness = stiffness;
			col.sidewaysFriction = friction;
		}

		audioSource = GetComponent<AudioSource>();
	}
	
	void Update()
	{		
		// Velocity in metres per second times 3.6 gives km/h, the unit every speed threshold in
		// this class uses.
		speed=rigidbody.velocity.magnitude*3.60f;
		if(Input.GetKeyDown("page up")) ShiftUp();
		if(Input.GetKeyDown("page down")) ShiftDown();
	}

	/// <summary>
	/// Shifting up is blocked for 1 second after any shift, and the gear never goes past the last
	/// entry in gears.
	/// </summary>
	public void ShiftUp()
	{
		float time = Time.timeSinceLevelLoad;
		if(time<shiftDelay) return;
		if(currentGear < gears.Length -1)
		{
			currentGear ++;
			shiftDelay = time + 1.0f;
		}
	}

	/// <summary>
	/// Shifting down only waits 0.1 seconds after a shift and stops at gear 0, the reverse ratio.
	/// </summary>
	public void ShiftDown()
	{
		float time = Time.timeSinceLevelLoad;
		if(time<shiftDelay) return;
		if(currentGear > 0)
		{
			currentGear --;
			shiftDelay = time + 0.10f;
		}
	}

	void FixedUpdate ()
	{
		// Once Health reports an explosion, the car's pose is stored for other scripts and
		// checkForActive1 is disabled, which stops reading input below.
		if(Health.explosion){
			explosion=true;
			checkForActive1.SetActive(false);
			destroyed=transform.position;
			des=transform.rotation;
		}
		speedVectorX=rigidbody.velocity.x;
		speedVectorZ=rigidbody.velocity.z;
		carPosition=transform.position;
		carRotation=transform.eulerAngles.y;
		float orientation;
		// orientation is the travel heading in degrees from the horizontal velocity, mapped into 0
		// to 360 to match carRotation; velocity (1,0,1) gives 45.
		float slip=Mathf.Sqrt((speedVectorX*speedVectorX)+(speedVectorZ*speedVectorZ));
		orientation=Mathf.Atan2((speedVectorX/slip),(speedVectorZ/slip))*Mathf.Rad2Deg;
		if(orientation<0) orientation=360-Mathf.Abs(orientation);
		drift=false;
		// Differences of 200 or more mean the two angles sit on opposite sides of 0/360, so they
		// are compared again after moving one across the wrap.
		if(Mathf.Abs(orientation-carRotation)<200){
		if(Mathf.Abs(orientation-carRotation)>driftAng){
			drift=true;
		}}else{
			// Example: orientation 5 and carRotation 350 give a raw difference of 345; comparing 5
			// with 350-360 = -10 gives 15, which stays under driftAng.
			if(carRotation>340 && Mathf.Abs(orientation-(carRotation-360))>driftAng){
				drift=true;
			}
			if(orientation>340 && Mathf.Abs(orientation-(360)-carRotation)>driftAng){
				drift=true;
			}
		}
		drift2=false;
		// drift2 is a stricter fast-drift test, only above 70 km/h, and only drives the smoke
		// particles.
		if(Mathf.Abs(orientation-carRotation)>15 && Mathf.Abs(orientation-carRotation)<120 && speed>70){
			drift2=true;
		}
		RaycastHit hit;
		// The left ray must hit the inner fence and the right ray the outer fence; outWay is
		// raised only when both hit while driving straight, undrifting, above 30 km/h.
		Ray rayL = new Ray(lazerL.transform.position, lazerL.transform.forward);
		outL=false;
		outR=false;
		if (Physics.Raycast(rayL, out hit, forwardDistance))
		{
			if(hit.transform.tag=="FenceInside"){
				outL=true;
			}
		}
		Ray rayR = new Ray(lazerR.transform.position, lazerR.transform.forward);
		if (Physics.Raycast(rayR, out hit, forwardDistance))
		{
			if(hit.transform.tag=="FenceOutside"){
				outR=true;
			}
		}
		if(outL && outR && !drift && speed>30 && Mathf.Abs(steer)<0.5f){
			outWay=true;	
		}else{
			outWay=false;
		}
		// Engine volume depends on the active camera mode in swCam.
		if(swCam==2){
			source.volume=0.25f;
		}
		if(swCam==0){
			source.volume=0.3f;
		}
		if(swCam==1){
			source.volume=0.2f;
		}
		viewPressed=false;
		if(backView.IsPressed()){
			viewPressed=true;
		}
		hBrake=false;
		// Sideways grip drops as speed rises, with a floor; with kGrip 1.1 at 50 km/h, k = 2100 -
		// 750 = 1350 and k1 = 2100 - 700 = 1400.
		float k=(kGrip+1)*1000-15*speed;
		if(k<300){
			k=300;
		}
		float k1=(kGrip+1)*1000-14*speed;
		if(k1<320){
			k1=320;
		}
		asymptoteF=k;
		extremumF=k*2;
		asymptoteB=k1;
		extremumB=k1*2;
		asymptoteBF=10000;
		extremumBF=20000;
		asymptoteFF=10000;
		extremumFF=20000;
		// With steering almost centred every curve gets the high fixed limits, so the car tracks
		// straight without sliding.
		if(Mathf.Abs(steer)<0.05f){
			asymptoteF=10000;
			extremumF=20000;
			asymptoteB=10000;
			extremumB=20000;
			asymptoteBF=10000;
			extremumBF=20000;
			asymptoteFF=10000;
			extremumFF=20000;
		}
		

		float dt = Time.fixedDeltaTime;
		rigidbody.centerOfMass = shiftCentre;

		// Input is read only while checkForActive1 is active or missing; the buttons override the
		// keyboard axis and set torque from the selected car's power.
		if(checkForActive1==null || checkForActive1.active){
			accel = Input.GetAxis("Vertical");
			accelPressed=false;
			if(accelBut.IsPressed()) {
				accelPressed=true;
				accel=1;
				if(Menu.car==1){
					if(MotorTexts.car1Lvl==0){
						torque = car1Power;
					}
					else{
						torque = MotorTexts.currentPower1;
					}
				}
				if(Menu.car==2){
					if(MotorTexts.car2Lvl==0){
						torque = car2Power;
					}
					else{
						torque = MotorTexts.currentPower2;
					}
				}
				if(Menu.car==3){
					if(MotorTexts.car3Lvl==0){
						torque = car3Power;
					}
					else{
						torque = MotorTexts.currentPower3;
					}
				}
				if(Menu.car==4){
					if(MotorTexts.car4Lvl==0){
						torque = car4Power;
					}
					else{
						torque = MotorTexts.currentPower4;
					}
				}
				if(Menu.car==5){
					if(MotorTexts.car5Lvl==0){
						torque = car5Power;
					}
					else{
						torque = MotorTexts.currentPower5;
					}
				}
			}
			stopLight=false;
			// The brake button drives accel to -1 with two thirds of the engine power and lights
			// the stop lights; checked after accelerate, so it wins when both are pressed.
			if(brakeBut.IsPressed()) {
				accel=-1f;
				stopLight=true;
				if(Menu.car==1){
					if(MotorTexts.car1Lvl==0){
						torque = car1Power/1.5f;
					}
					else{
						torque = MotorTexts.currentPower1/1.5f;
					}
				}
				if(Menu.car==2){
					if(MotorTexts.car2Lvl==0){
						torque = car2Power/1.5f;
					}
					else{
						torque = MotorTexts.currentPower2/1.5f;
					}
				}
				if(Menu.car==3){
					if(MotorTexts.car3Lvl==0){
						torque = car3Power/1.5f;
					}
					else{
						torque = MotorTexts.currentPower3/1.5f;
					}
				}
				if(Menu.car==4){
					if(MotorTexts.car4Lvl==0){
						torque = car4Power/1.5f;
					}
					else{
						torque = MotorTexts.currentPower4/1.5f;
					}
				}
				if(Menu.car==5){
					if(MotorTexts.car5Lvl==0){
						torque = car5Power/1.5f;
					}
					else{
						torque = MotorTexts.currentPower5/1.5f;
					}
				}
			}
			// Tilt is doubled before clamping, so half tilt already gives full lock.
			if(sw==0){
				steer = Mathf.Clamp(Input.acceleration.x*2, -1,1);
			}
			if(sw==1){
				steer=-Wheel.wheelAngle/Wheel.maximumAngle;
			}
		}
		// Before the countdown, after a fail or at the finish, all driver input is zeroed.
		if(Fail.fail || !Countdown.start || finish){
			accel=0;
			steer=0;
			stopLight=false;
		}

		if(carSteer)
			carSteer.localEulerAngles = new Vector3(0,0,-steer*100);

		// Brake lights fade toward full or zero by 10% of the gap each step, staying lit while
		// braking, reversing or nearly stopped.
		foreach(Light light in brakeLights)
		{
			if(brake || accel<0 || speed<1)
				light.intensity = Mathf.Lerp(light.intensity, 8, 0.1f);
			else
				light.intensity = Mathf.Lerp(light.intensity, 0, 0.1f);
		}

		// Automatic gearbox: reverse and first are swapped only below 5 km/h; otherwise shift up
		// above shiftUpRPM under throttle and down below shiftDownRPM from gear 2 upward. The
		// branches are exclusive, so at most one shift happens per step.
		if(automatic && currentGear==1 && accel<0)
		{
			if(speed<5) ShiftDown();
		}
		else if(automatic && currentGear==0 && accel>0)
		{
			if(speed<5) ShiftUp();
		}
		else if(automatic && motorRPM>shiftUpRPM && accel>0 && !brake)
		{
			ShiftUp();
		}
		else if(automatic && motorRPM<shiftDownRPM && currentGear >1)
		{
			ShiftDown();
		}

		// Throttle moves the centre of mass along z; in gear 2 with full throttle, z = -(1/2)/2 =
		// -0.25.
		if(currentGear==0)
		{
			shiftCentre.z = -accel / 3.0f;
			// In reverse below 100 km/h the input sign flips, so holding brake feeds positive
			// accel into the negative reverse ratio instead of taking the braking branch below.
			if(speed<gears[0]*-10)
				accel=-accel;
		}
		else
		{
			shiftCentre.z = -(accel / currentGear) / 2.0f;
		}

		// Smooths wantedRPM 10% per step toward 5500 times the throttle; it caps the wheel speed
		// where motor torque is cut.
		wantedRPM = (5500.0f * accel) * 0.1f + wantedRPM*0.9f;

		float rpm = 0;
		int motorizedWheels = 0;
		bool floorContact = false;
		int i = 0;
		foreach(WheelData wheel in wheels) 
		{
			WheelCollider col = wheel.col;
			// Averaged motor wheel RPM feeds motorRPM; in low gear with brake held, the idle-based
			// value is used instead and rocks the centre of mass.
			if(wheel.motor)
			{
				if(brake && currentGear<2)
				{
					rpm += accel * idleRPM;
					if(rpm>1.0f)
						shiftCentre.z = Mathf.PingPong(Time.time * (accel * 10.0f), 1) - 0.5f;
					else
						shiftCentre.z = 0;
				}
				else
				{
					rpm += col.rpm;
				}
				motorizedWheels++;
			}

			// Braking applies brakeTorque to every wheel when accel is negative, but only to the
			// back pair when brake alone is set, and freezes their visual spin angle.
			if(brake || accel<0)
			{
				if(accel<0 || brake && (wheel==wheels[2] || wheel==wheels[3]))
				{
					if(brake && accel>0)
						brackF = Mathf.Lerp(brackF, 10, accel * Time.deltaTime);
					else
						brackF = Mathf.Lerp(brackF, 5, 0.2f * Time.deltaTime);
					wantedRPM = 0;
					col.brakeTorque = brakeTorque;
					wheel.rotation = curRotation;
				}
			}
			else
			{
				// Without braking a small rolling resistance is applied, stronger with no
				// throttle, and curRotation keeps the last spin angle for a later brake.
				if(accel==0)
					col.brakeTorque = 200;
				else
					col.brakeTorque = 1;

				if(speed>1){
					if(speed>20){
					brackF = Mathf.Lerp(brackF, 1,0.01f);}else{
					brackF = Mathf.Lerp(brackF, 3,0.01f);}}
				else{
					brackF = Mathf.Lerp(brackF, 0,0.01f);}
				curRotation = wheel.rotation;
			}
			
			if(hBrake)
			{
				if(wheel==wheels[0] || wheel==wheels[1])
				{
					col.brakeTorque = 350;
				}
			}
			// Forward grip uses the FF and BF limits and sideways grip the F and B limits chosen
			// above, per axle.
			WheelFrictionCurve friction = col.forwardFriction;
			friction.extremumSlip = 2.0f;
			friction.asymptoteSlip = 20.0f;
			if(wheel==wheels[2] || wheel==wheels[3])
			{
				friction.asymptoteValue = asymptoteBF;
				friction.extremumValue = extremumBF;
			}
			if(wheel==wheels[0] || wheel==wheels[1])
			{
				friction.asymptoteValue = asymptoteFF;
				friction.extremumValue = extremumFF;
			}
			friction.stiffness = stiffness;
			col.forwardFriction = friction;
			friction = col.sidewaysFriction;
			if(!hBrake){
			if(wheel==wheels[2] || wheel==wheels[3])
			{
				friction.asymptoteValue = asymptoteB;
				friction.extremumValue = extremumB;
			}
			if(wheel==wheels[0] || wheel==wheels[1])
			{
				friction.asymptoteValue = asymptoteF;
				friction.extremumValue = extremumF;
			}}
			if(hBrake){
			if(wheel==wheels[2] || wheel==wheels[3])
			{
				friction.asymptoteValue = asymptoteB;
				friction.extremumValue = extremumB;
			}}
			if(hBrake){
			if(wheel==wheels[0] || wheel==wheels[1])
			{
				friction.asymptoteValue = asymptoteF;
				friction.extremumValue = extremumF;
			}}
			friction.stiffness = stiffness;
			col.sidewaysFriction = friction;

			// Spins the mesh by collider RPM converted to degrees per step, wrapped into 0 to 360,
			// and turns it by the steer angle.
			wheel.rotation = Mathf.Repeat(wheel.rotation + dt * col.rpm * 360.0f / 60.0f, 360.0f);
			wheel.transform.localRotation = Quaternion.Euler(wheel.rotation, col.steerAngle, 0);
			
			Vector3 lp = wheel.transform.localPosition;
			WheelHit wheelHit;
			// On ground contact the mesh is lifted so its rim touches the hit point, clamped to no
			// higher than its rest height curY.
			if(col.GetGroundHit(out wheelHit))
			{
				if(brakeParticle)
				{
					// Smoke emits only during fast drifts and never on level 4.
					if(Particle[i] == null) {
						Particle[i] = Instantiate(brakeParticle, wheel.transform.position, Quaternion.identity) as GameObject;
						Particle[i].name = "WheelParticle" ;
						Particle[i].transform.parent = transform;
					}
					ParticleEmitter emi = Particle[i].GetComponent<ParticleEmitter>();
					if(drift2 && LvlMenu.lvl!=4){
					emi.emit = true;}else{
					emi.emit = false;}
									
				}
				
				lp.y -= Vector3.Dot(wheel.transform.position - wheelHit.point, Vector3.up/transform.lossyScale.x) - col.radius;
				lp.y = Mathf.Clamp(lp.y, -10, wheel.curY);
				floorContact = floorContact || wheel.motor;
			}
			else
			{
				// In the air the mesh hangs at full suspension travel below its start position;
				// only the back pair's smoke is switched off here.
				if(Particle[3]!=null)
				if(i>1){
				ParticleEmitter emi = Particle[i].GetComponent<ParticleEmitter>();
				emi.emit = false;}
				lp.y = wheel.startPos.y - suspensionDistance;
			}
			
			i++;
			wheel.transform.localPosition = lp;
		}
		
		// Averaging over motorised wheels keeps RPM comparable between two-wheel and four-wheel
		// drive.
		if(motorizedWheels>1){
			rpm = rpm / motorizedWheels;
		}
		// Engine RPM follows the wheel RPM times the gear ratio with 5% weight per step, and is
		// pulled back to 5200 when it passes 5500.
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(rpm * gears[currentGear]);
		if(motorRPM>5500)
			motorRPM=5200;
		
		int index = (int)(motorRPM/efficiencyTableStep);
		if(index >= efficiencyTable.Length)
			index = efficiencyTable.Length-1;
		if(index<0)
			index = 0;

		// Reverse yields negative torque through the negative ratio; each motor wheel eases 10%
		// toward it per step.
		float newTorque = torque * gears[currentGear] * efficiencyTable[index];

		foreach(WheelData wheel in wheels) 
		{
			WheelCollider col = wheel.col;
			if(wheel.motor)
			{
				// Motor torque is cut once a wheel already spins faster than wantedRPM.
				if(Mathf.Abs(col.rpm)>Mathf.Abs(wantedRPM))
				{
				   	col.motorTorque = 0;
				} 
				else 
				{
					
				    if(!brake)
				    	col.motorTorque = col.motorTorque * 0.9f + newTorque * 0.1f;
				}
			}
			if(brake)
			{
				col.steerAngle = Mathf.Lerp(col.steerAngle,steer * wheel.maxSteer,0.02f);
			}
			else
			{
				// Steering lock shrinks with speed: at 120 km/h with unit scale and a 40 degree
				// maximum, d = 3 and full steer gives about 13.3 degrees; below 40 km/h d is 1.
				float d = Mathf.Clamp(speed/transform.lossyScale.x/maxSteerAngle,1,maxSteerAngle); 
					col.steerAngle = steer * (wheel.maxSteer / d);
			}
		}

		if(audioSource!=null)
		{
			// Pitch rises from 1 at idleRPM; at shiftUpRPM 2500 it reaches 1.5.
			audioSource.pitch = Mathf.Clamp(1 + (motorRPM - idleRPM) / (shiftUpRPM - idleRPM) * (0.5f),1,10);
			audioSource.volume = Mathf.MoveTowards(audioSource.volume, 1.0f, 0.02f);
		}
		
	}
	/// <summary>
	/// In the editor only, draws the car's box and its centre of mass when showNormalGizmos is on.
	/// </summary>
	void OnDrawGizmos()
	{
		if(!showNormalGizmos || Application.isPlaying) return;

		Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
		Gizmos.color = new Color(1, 0, 0, 0.5f);
		Gizmos.DrawCube(Vector3.zero, new Vector3(2, 1.5f, 5));
		Gizmos.DrawSphere(shiftCentre/transform.lossyScale.x, 0.2f);
	}
	void OnTriggerEnter(Collider collider){
		if(collider.transform.name=="Cont1"){
			cont=1;
		}
		if(collider.transform.name=="Cont2"){
			cont=2;
		}
		// A lap counts only if the last checkpoint touched was Cont2; reaching round 4 sets finish
		// and keeps the shown round at 3.
		if(collider.transform.name=="FinishCollider" && cont==2){
			round++;
			cont=0;
			if(round==4){
				finish=true;
				round=3;
			}
		}
	}
	void OnTriggerExit(Collider coll){
		
	}
	void OnTriggerStay(Collider coll){
		
	}
	void OnCollisionEnter(Collision collider) {

		if(collider.transform.tag=="Fence" && speed>15){
			// Fence damage grows with speed above 15 km/h; car 1 at level 0 hitting at 40 km/h
			// loses 1.25 × 0.15 × 0.25 × 40 ≈ 1.9 HP.
			Health.currentHP-=k2*kDamage*0.25f*speed;
		}
		if(collider.transform.name=="Bot1"){
			// Bot hits subtract damage proportional to the horizontal relative speed from that
			// bot's published velocity.
			Health.currentHP-=k2*kDamage*Mathf.Sqrt((BotAI1.speedVectorX-speedVectorX)*(BotAI1.speedVectorX-speedVectorX)+(BotAI1.speedVectorZ-speedVectorZ)*(BotAI1.speedVectorZ-speedVectorZ));
		}
		if(collider.transform.name=="Bot2"){
			Health.currentHP-=k2*kDamage*Mathf.Sqrt((BotAI2.speedVectorX-speedVectorX)*(BotAI2.speedVectorX-speedVectorX)+(BotAI2.speedVectorZ-speedVectorZ)*(BotAI2.speedVectorZ-speedVectorZ));
		}
		if(collider.transform.name=="Bot3"){
			Health.currentHP-=k2*kDamage*Mathf.Sqrt((BotAI3.speedVectorX-speedVectorX)*(BotAI3.speedVectorX-speedVectorX)+(BotAI3.speedVectorZ-speedVectorZ)*(BotAI3.speedVectorZ-speedVectorZ));
		}
		if(collider.transform.name=="Bot4"){
			Health.currentHP-=k2*kDamage*Mathf.Sqrt((BotAI4.speedVectorX-speedVectorX)*(BotAI4.speedVectorX-speedVectorX)+(BotAI4.speedVectorZ-speedVectorZ)*(BotAI4.speedVectorZ-speedVectorZ));
		}
		if(collider.transform.name=="Bot5"){
			Health.currentHP-=k2*kDamage*Mathf.Sqrt((BotAI5.speedVectorX-speedVectorX)*(BotAI5.speedVectorX-speedVectorX)+(BotAI5.speedVectorZ-speedVectorZ)*(BotAI5.speedVectorZ-speedVectorZ));
		}
		if(collider.transform.name=="Bot6"){
			Health.currentHP-=k2*kDamage*Mathf.Sqrt((BotAI6.speedVectorX-speedVectorX)*(BotAI6.speedVectorX-speedVectorX)+(BotAI6.speedVectorZ-speedVectorZ)*(BotAI6.speedVectorZ-speedVectorZ));
		}
		if(collider.transform.name=="Bot7"){
			Health.currentHP-=k2*kDamage*Mathf.Sqrt((BotAI7.speedVectorX-speedVectorX)*(BotAI7.speedVectorX-speedVectorX)+(BotAI7.speedVectorZ-speedVectorZ)*(BotAI7.speedVectorZ-speedVectorZ));
		}
	}
}

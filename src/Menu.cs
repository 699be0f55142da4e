/*
 * Main menu scene script: on start it restores saved progress from PlayerPrefs into static fields
 * that the other menu scripts share, then turns each car's saved motor, tires and body upgrade
 * levels into current stat values. Each frame OnGUI draws four scene-loading buttons and a quit
 * button, all texture-only. Menu.car, Menu.totalMoney and the carNAccess flags are static, so the
 * garage, motor and body screens read and change them directly across scene loads. Those screens
 * write their changes back under the same keys read here.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{    
	/// <summary>
	/// Normal and pressed images for the buttons. Start copies them into the GUIStyle fields below,
	/// so they must be assigned before Start runs.
	/// </summary>
	public Texture2D butExit, butExitPressed, garage, garagPr, shop, shopPr, workroom, workroomPr, race, racePr;
	
	/// <summary>
	/// Each style sets only backgrounds, and the buttons pass string.Empty, so every button shows
	/// nothing but its texture.
	/// </summary>
	private GUIStyle stExit = new GUIStyle();
	private GUIStyle stGarage = new GUIStyle();
	private GUIStyle stShop = new GUIStyle();
	private GUIStyle stWorkroom = new GUIStyle();
	private GUIStyle stRace = new GUIStyle();
	
	/// <summary>
	/// Button centres as fractions of the screen, computed once when the component is created, so
	/// they do not follow a later resolution change. OnGUI subtracts half of w and h to turn a
	/// centre into the Rect's top-left corner.
	/// </summary>
	private float yG = Screen.height*0.6f;
	private float yS = Screen.height*0.75f;
	private float yW = Screen.height*0.9f;
	private float yR = Screen.height*0.45f;
	private float yM = Screen.height*0.75f;
	private float yE = Screen.height*0.9f;
	
	private float xG = Screen.width*0.87f;
	private float xS = Screen.width*0.87f;
	private float xW = Screen.width*0.87f;
	private float xR = Screen.width*0.87f;
	private float xM = Screen.width*0.13f;
	private float xE = Screen.width*0.13f;
	
	/// <summary>
	/// Shared size of the buttons drawn here: 20% of screen width by 13% of screen height.
	/// </summary>
	private float w = Screen.width*0.2f;
	private float h = Screen.height*0.13f;
	
	/// <summary>
	/// Index of the selected car, 1 to 5. It defaults to 1 when no 'car' key has been saved, and
	/// being static it keeps its value across scene loads.
	/// </summary>
	public static int car = 1;
	public static int access = 1;
	
	/// <summary>
	/// A value of 1 marks car N as selectable in the garage. With no saved key the flag stays 0.
	/// Car 1 has no flag.
	/// </summary>
	public static int car2Access;
	public static int car3Access;
	public static int car4Access;
	public static int car5Access;
	
	/// <summary>
	/// Balance spent by the upgrade screens, which subtract the cost and save the result under
	/// 'money'.
	/// </summary>
	public static int totalMoney;
	
	/// <summary>
	/// Runs each time this scene starts, including when scene 0 is loaded again as the garage's
	/// back button does, so the stats are rebuilt from the saved levels every time.
	/// </summary>
	void Start()
	{
		stExit.normal.background = butExit;
		stExit.active.background = butExitPressed;
		
		stGarage.normal.background = garage;
		stGarage.active.background = garagPr;
		
		stShop.normal.background = shop;
		stShop.active.background = shopPr;
		
		stRace.normal.background = race;
		stRace.active.background = racePr;
		
		stWorkroom.normal.background = workroom;
		stWorkroom.active.background = workroomPr;
		
		// Every read is guarded by HasKey, so a missing key leaves the static default, or a value
		// already held from an earlier visit, instead of replacing it with GetInt's default of 0.
		if(PlayerPrefs.HasKey("racingAccess"))
		{
			access = PlayerPrefs.GetInt("racingAccess");
		}
		
		if(PlayerPrefs.HasKey("money"))
		{
			totalMoney = PlayerPrefs.GetInt("money");
		}
		
		// 'car' is written by the garage's back button, so the last selection is restored here.
		if(PlayerPrefs.HasKey("car"))
		{
			car = PlayerPrefs.GetInt("car");
		}
		
		if(PlayerPrefs.HasKey("car2Access"))
		{
			car2Access = PlayerPrefs.GetInt("car2Access");
		}
		if(PlayerPrefs.HasKey("car3Access"))
		{
			car3Access = PlayerPrefs.GetInt("car3Access");
		}
		if(PlayerPrefs.HasKey("car4Access"))
		{
			car4Access = PlayerPrefs.GetInt("car4Access");
		}
		if(PlayerPrefs.HasKey("car5Access"))
		{
			car5Access = PlayerPrefs.GetInt("car5Access");
		}
		
		// All upgrade levels are loaded before the stat calculations below, which depend on them.
		// Moving these reads after those blocks would compute stats from stale levels.
		if(PlayerPrefs.HasKey("car1MotorLvl"))
		{
			MotorTexts.car1Lvl = PlayerPrefs.GetInt("car1MotorLvl");
		}
		if(PlayerPrefs.HasKey("car2MotorLvl"))
		{
			MotorTexts.car2Lvl = PlayerPrefs.GetInt("car2MotorLvl");
		}
		if(PlayerPrefs.HasKey("car3MotorLvl"))
		{
			MotorTexts.car3Lvl = PlayerPrefs.GetInt("car3MotorLvl");
		}
		if(PlayerPrefs.HasKey("car4MotorLvl"))
		{
			MotorTexts.car4Lvl = PlayerPrefs.GetInt("car4MotorLvl");
		}
		if(PlayerPrefs.HasKey("car5MotorLvl"))
		{
			MotorTexts.car5Lvl = PlayerPrefs.GetInt("car5MotorLvl");
		}
		
		
		
		if(PlayerPrefs.HasKey("car1TiresLvl"))
		{
			TiresTexts.car1Lvl = PlayerPrefs.GetInt("car1TiresLvl");
		}
		if(PlayerPrefs.HasKey("car2TiresLvl"))
		{
			TiresTexts.car2Lvl = PlayerPrefs.GetInt("car2TiresLvl");
		}
		if(PlayerPrefs.HasKey("car3TiresLvl"))
		{
			TiresTexts.car3Lvl = PlayerPrefs.GetInt("car3TiresLvl");
		}
		if(PlayerPrefs.HasKey("car4TiresLvl"))
		{
			TiresTexts.car4Lvl = PlayerPrefs.GetInt("car4TiresLvl");
		}
		if(PlayerPrefs.HasKey("car5TiresLvl"))
		{
			TiresTexts.car5Lvl = PlayerPrefs.GetInt("car5TiresLvl");
		}
		
		
		
		
		
		if(PlayerPrefs.HasKey("car1BodyLvl"))
		{
			BodyTexts.car1Lvl = PlayerPrefs.GetInt("car1BodyLvl");
		}
		if(PlayerPrefs.HasKey("car2BodyLvl"))
		{
			BodyTexts.car2Lvl = PlayerPrefs.GetInt("car2BodyLvl");
		}
		if(PlayerPrefs.HasKey("car3BodyLvl"))
		{
			BodyTexts.car3Lvl = PlayerPrefs.GetInt("car3BodyLvl");
		}
		if(PlayerPrefs.HasKey("car4BodyLvl"))
		{
			BodyTexts.car4Lvl = PlayerPrefs.GetInt("car4BodyLvl");
		}
		if(PlayerPrefs.HasKey("car5BodyLvl"))
		{
			BodyTexts.car5Lvl = PlayerPrefs.GetInt("car5BodyLvl");
		}
		
			
			
			
			
			// Each stat is the car's base value from VehicleControl plus the bonus of every level
			// reached, so bonuses stack. At level 2, currentPower1 = car1Power + car1Add1 +
			// car1Add2; for example, a base of 100 with bonuses 10 and 15 gives 125. Only levels 0
			// to 3 are matched, and any other level leaves the current value untouched.
			if(MotorTexts.car1Lvl == 0)
			{
				MotorTexts.currentPower1 = VehicleControl.car1Power;
			}
			if(MotorTexts.car1Lvl == 1)
			{
				MotorTexts.currentPower1 = VehicleControl.car1Power + MotorTexts.car1Add1;
			}
			if(MotorTexts.car1Lvl == 2)
			{
				MotorTexts.currentPower1 = VehicleControl.car1Power + MotorTexts.car1Add1 + MotorTexts.car1Add2;
			}
			if(MotorTexts.car1Lvl == 3)
			{
				MotorTexts.currentPower1 = VehicleControl.car1Power + MotorTexts.car1Add1 + MotorTexts.car1Add2 + MotorTexts.car1Add3;
			}
			
			if(MotorTexts.car2Lvl == 0)
			{
				MotorTexts.currentPower2 = VehicleControl.car2Power;
			}
			if(MotorTexts.car2Lvl == 1)
			{
				MotorTexts.currentPower2 = VehicleControl.car2Power + MotorTexts.car2Add1;
			}
			if(MotorTexts.car2Lvl == 2)
			{
				MotorTexts.currentPower2 = VehicleControl.car2Power + MotorTexts.car2Add1 + MotorTexts.car2Add2;
			}
			if(MotorTexts.car2Lvl == 3)
			{
				MotorTexts.currentPower2 = VehicleControl.car2Power + MotorTexts.car2Add1 + MotorTexts.car2Add2 + MotorTexts.car2Add3;
			}
			
			if(MotorTexts.car3Lvl == 0)
			{
				MotorTexts.currentPower3 = VehicleControl.car3Power;
			}
			if(MotorTexts.car3Lvl == 1)
			{
				MotorTexts.currentPower3 = VehicleControl.car3Power + MotorTexts.car3Add1;
			}
			if(MotorTexts.car3Lvl == 2)
			{
				MotorTexts.currentPower3 = VehicleControl.car3Power + MotorTexts.car3Add1 + MotorTexts.car3Add2;
			}
			if(MotorTexts.car3Lvl == 3)
			{
				MotorTexts.currentPower3 = VehicleControl.car3Power + MotorTexts.car3Add1 + MotorTexts.car3Add2 + MotorTexts.car3Add3;
			}
			
			if(MotorTexts.car4Lvl == 0)
			{
				MotorTexts.currentPower4 = VehicleControl.car4Power;
			}
			if(MotorTexts.car4Lvl == 1)
			{
				MotorTexts.currentPower4 = VehicleControl.car4Power + MotorTexts.car4Add1;
			}
			if(MotorTexts.car4Lvl == 2)
			{
				MotorTexts.currentPower4 = VehicleControl.car4Power + MotorTexts.car4Add1 + MotorTexts.car4Add2;
			}
			if(MotorTexts.car4Lvl == 3)
			{
				MotorTexts.currentPower4 = VehicleControl.car4Power + MotorTexts.car4Add1 + MotorTexts.car4Add2 + MotorTexts.car4Add3;
			}
			
			if(MotorTexts.car5Lvl == 0)
			{
				MotorTexts.currentPower5 = VehicleControl.car5Power;
			}
			if(MotorTexts.car5Lvl == 1)
			{
				MotorTexts.currentPower5 = VehicleControl.car5Power + MotorTexts.car5Add1;
			}
			if(MotorTexts.car5Lvl == 2)
			{
				MotorTexts.currentPower5 = VehicleControl.car5Power + MotorTexts.car5Add1 + MotorTexts.car5Add2;
			}
			if(MotorTexts.car5Lvl == 3)
			{
				MotorTexts.currentPower5 = VehicleControl.car5Power + MotorTexts.car5Add1 + MotorTexts.car5Add2 + MotorTexts.car5Add3;
			}
			
			
			
			
			
			// Tire grip follows the same stacking rule, adding TiresTexts bonuses to
			// VehicleControl's base grip for each level reached.
			if(TiresTexts.car1Lvl == 0)
			{
				TiresTexts.currentTiresGrip1 = VehicleControl.car1TiresGrip;
			}
			if(TiresTexts.car1Lvl == 1)
			{
				TiresTexts.currentTiresGrip1 = VehicleControl.car1TiresGrip + TiresTexts.car1Add1;
			}
			if(TiresTexts.car1Lvl == 2)
			{
				TiresTexts.currentTiresGrip1 = VehicleControl.car1TiresGrip + TiresTexts.car1Add1 + TiresTexts.car1Add2;
			}
			if(TiresTexts.car1Lvl == 3)
			{
				TiresTexts.currentTiresGrip1 = VehicleControl.car1TiresGrip + TiresTexts.car1Add1 + TiresTexts.car1Add2 + TiresTexts.car1Add3;
			}
			
			if(TiresTexts.car2Lvl == 0)
			{
				TiresTexts.currentTiresGrip2 = VehicleControl.car2TiresGrip;
			}
			if(TiresTexts.car2Lvl == 1)
			{
				TiresTexts.currentTiresGrip2 = VehicleControl.car2TiresGrip + TiresTexts.car2Add1;
			}
			if(TiresTexts.car2Lvl == 2)
			{
				TiresTexts.currentTiresGrip2 = VehicleControl.car2TiresGrip + TiresTexts.car2Add1 + TiresTexts.car2Add2;
			}
			if(TiresTexts.car2Lvl == 3)
			{
				TiresTexts.currentTiresGrip2 = VehicleControl.car2TiresGrip + TiresTexts.car2Add1 + TiresTexts.car2Add2 + TiresTexts.car2Add3;
			}
			
			if(TiresTexts.car3Lvl == 0)
			{
				TiresTexts.currentTiresGrip3 = VehicleControl.car3TiresGrip;
			}
			if(TiresTexts.car3Lvl == 1)
			{
				TiresTexts.currentTiresGrip3 = VehicleControl.car3TiresGrip + TiresTexts.car3Add1;
			}
			if(TiresTexts.car3Lvl == 2)
			{
				TiresTexts.currentTiresGrip3 = VehicleControl.car3TiresGrip + TiresTexts.car3Add1 + TiresTexts.car3Add2;
			}
			if(TiresTexts.car3Lvl == 3)
			{
				TiresTexts.currentTiresGrip3 = VehicleControl.car3TiresGrip + TiresTexts.car3Add1 + TiresTexts.car3Add2 + TiresTexts.car3Add3;
			}
			
			if(TiresTexts.car4Lvl == 0)
			{
				TiresTexts.currentTiresGrip4 = VehicleControl.car4TiresGrip;
			}
			if(TiresTexts.car4Lvl == 1)
			{
				TiresTexts.currentTiresGrip4 = VehicleControl.car4TiresGrip + TiresTexts.car4Add1;
			}
			if(TiresTexts.car4Lvl == 2)
			{
				TiresTexts.currentTiresGrip4 = VehicleControl.car4TiresGrip + TiresTexts.car4Add1 + TiresTexts.car4Add2;
			}
			if(TiresTexts.car4Lvl == 3)
			{
				TiresTexts.currentTiresGrip4 = VehicleControl.car4TiresGrip + TiresTexts.car4Add1 + TiresTexts.car4Add2 + TiresTexts.car4Add3;
			}
			
			if(TiresTexts.car5Lvl == 0)
			{
				TiresTexts.currentTiresGrip5 = VehicleControl.car5TiresGrip;
			}
			if(TiresTexts.car5Lvl == 1)
			{
				TiresTexts.currentTiresGrip5 = VehicleControl.car5TiresGrip + TiresTexts.car5Add1;
			}
			if(TiresTexts.car5Lvl == 2)
			{
				TiresTexts.currentTiresGrip5 = VehicleControl.car5TiresGrip + TiresTexts.car5Add1 + TiresTexts.car5Add2;
			}
			if(TiresTexts.car5Lvl == 3)
			{
				TiresTexts.currentTiresGrip5 = VehicleControl.car5TiresGrip + TiresTexts.car5Add1 + TiresTexts.car5Add2 + TiresTexts.car5Add3;
			}
			
			
			
			
			
			// Body strength works the same way: VehicleControl's base strength plus the BodyTexts
			// bonuses up to the saved level.
			if(BodyTexts.car1Lvl == 0)
			{
				BodyTexts.currentStrength1 = VehicleControl.car1Strength;
			}
			if(BodyTexts.car1Lvl == 1)
			{
				BodyTexts.currentStrength1 = VehicleControl.car1Strength + BodyTexts.car1Add1;
			}
			if(BodyTexts.car1Lvl == 2)
			{
				BodyTexts.currentStrength1 = VehicleControl.car1Strength + BodyTexts.car1Add1 + BodyTexts.car1Add2;
			}
			if(BodyTexts.car1Lvl == 3)
			{
				BodyTexts.currentStrength1 = VehicleControl.car1Strength + BodyTexts.car1Add1 + BodyTexts.car1Add2 + BodyTexts.car1Add3;
			}
			
			if(BodyTexts.car2Lvl == 0)
			{
				BodyTexts.currentStrength2 = VehicleControl.car2Strength;
			}
			if(BodyTexts.car2Lvl == 1)
			{
				BodyTexts.currentStrength2 = VehicleControl.car2Strength + BodyTexts.car2Add1;
			}
			if(BodyTexts.car2Lvl == 2)
			{
				BodyTexts.currentStrength2 = VehicleControl.car2Strength + BodyTexts.car2Add1 + BodyTexts.car2Add2;
			}
			if(BodyTexts.car2Lvl == 3)
			{
				BodyTexts.currentStrength2 = VehicleControl.car2Strength + BodyTexts.car2Add1 + BodyTexts.car2Add2 + BodyTexts.car2Add3;
			}
			
			if(BodyTexts.car3Lvl == 0)
			{
				BodyTexts.currentStrength3 = VehicleControl.car3Strength;
			}
			if(BodyTexts.car3Lvl == 1)
			{
				BodyTexts.currentStrength3 = VehicleControl.car3Strength + BodyTexts.car3Add1;
			}
			if(BodyTexts.car3Lvl == 2)
			{
				BodyTexts.currentStrength3 = VehicleControl.car3Strength + BodyTexts.car3Add1 + BodyTexts.car3Add2;
			}
			if(BodyTexts.car3Lvl == 3)
			{
				BodyTexts.currentStrength3 = VehicleControl.car3Strength + BodyTexts.car3Add1 + BodyTexts.car3Add2 + BodyTexts.car3Add3;
			}
			
			if(BodyTexts.car4Lvl == 0)
			{
				BodyTexts.currentStrength4 = VehicleControl.car4Strength;
			}
			if(BodyTexts.car4Lvl == 1)
			{
				BodyTexts.currentStrength4 = VehicleControl.car4Strength + BodyTexts.car4Add1;
			}
			if(BodyTexts.car4Lvl == 2)
			{
				BodyTexts.currentStrength4 = VehicleControl.car4Strength + BodyTexts.car4Add1 + BodyTexts.car4Add2;
			}
			if(BodyTexts.car4Lvl == 3)
			{
				BodyTexts.currentStrength4 = VehicleControl.car4Strength + BodyTexts.car4Add1 + BodyTexts.car4Add2 + BodyTexts.car4Add3;
			}
			
			if(BodyTexts.car5Lvl == 0)
			{
				BodyTexts.currentStrength5 = VehicleControl.car5Strength;
			}
			if(BodyTexts.car5Lvl == 1)
			{
				BodyTexts.currentStrength5 = VehicleControl.car5Strength + BodyTexts.car5Add1;
			}
			if(BodyTexts.car5Lvl == 2)
			{
				BodyTexts.currentStrength5 = VehicleControl.car5Strength + BodyTexts.car5Add1 + BodyTexts.car5Add2;
			}
			if(BodyTexts.car5Lvl == 3)
			{
				BodyTexts.currentStrength5 = VehicleControl.car5Strength + BodyTexts.car5Add1 + BodyTexts.car5Add2 + BodyTexts.car5Add3;
			}
		
	}
	
	void Update()
	{
		
	}

	/// <summary>
	/// Immediate-mode GUI: GUI.Button both draws the button and returns true on the frame it is
	/// clicked, so each branch runs once per click. Scene indices are build indices: the race style
	/// loads 1, garage 2, shop 3 and workroom 4.
	/// </summary>
	void OnGUI()
	{
		// Worked example on a 1000x600 screen: w = 200 and h = 78, so the race centre (870, 270)
		// gives a Rect at (770, 231).
		if(GUI.Button(new Rect(xR-w/2,yR-h/2,w,h), string.Empty, stRace))
		{
			Application.LoadLevel(1);
		}
		if(GUI.Button(new Rect(xG-w/2,yG-h/2,w,h), string.Empty, stGarage))
		{
			Application.LoadLevel(2);
		}
		if(GUI.Button(new Rect(xS-w/2,yS-h/2,w,h), string.Empty, stShop))
		{
			Application.LoadLevel(3);
		}
		if(GUI.Button(new Rect(xW-w/2,yW-h/2,w,h), string.Empty, stWorkroom))
		{
			Application.LoadLevel(4);
		}
		// The exit button sits in the left column at 13% of screen width. Application.Quit has no
		// effect inside the editor.
		if(GUI.Button(new Rect(xE-w/2,yE-h/2,w,h), string.Empty, stExit))
		{
			Application.Quit();
		}
		
	}
}

/*
 * Motor-upgrade screen for the car in Menu.car. Back returns to scene 4. While that car's motor
 * level is below 3, an upgrade button appears if Menu.totalMoney covers MotorTexts.cost, and a
 * disabled image appears otherwise. A click raises the level by one, saves it as 'carNMotorLvl',
 * deducts the cost and saves 'money'. Menu.Start reads both keys back and turns the levels into
 * power values on its next run.
 */
using UnityEngine;

public class MenuMotor : MonoBehaviour
{
	public Texture2D back, backPr, motor, upgrade, upgradePr, upgradeNot;
	
	private GUIStyle stBack = new GUIStyle();
	private GUIStyle stUpgrade = new GUIStyle();
	
	private float w = Screen.width*0.2f;
	private float h = Screen.height*0.13f;
	private float yB = Screen.height*0.9f;
	private float xB = Screen.width*0.87f;
	private float xU = Screen.width*0.5f;
	private float yU = Screen.height*0.8f;
	
	private float yTex = Screen.height*0.58f;
	private float x1 = Screen.width*0.48f;
	private float wTex1 = Screen.width*0.3f;
	private float hTex = Screen.height*0.35f;
	
	public static int car1MotorLvl;
	public static int car2MotorLvl;
	public static int car3MotorLvl;
	public static int car4MotorLvl;
	public static int car5MotorLvl;
	
	void Start()
	{
		stBack.normal.background = back;
		stBack.active.background = backPr;
		
		stUpgrade.normal.background = upgrade;
		stUpgrade.active.background = upgradePr;
	}
	
	void Update()
	{
		
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(xB-w/2,yB-h/2,w,h), string.Empty, stBack))
		{
			Application.LoadLevel(4);
		}
		
		// Pairs each car index with its own level (&& before ||). At level 3 the upgrade slot is
		// left empty.
		if(Menu.car == 1 && MotorTexts.car1Lvl < 3 || Menu.car == 2 && MotorTexts.car2Lvl < 3 || Menu.car == 3 && MotorTexts.car3Lvl < 3 || Menu.car == 4 && MotorTexts.car4Lvl < 3 || Menu.car == 5 && MotorTexts.car5Lvl < 3)
		{
			if(Menu.totalMoney >= MotorTexts.cost)
			{
				if(GUI.Button(new Rect(xU-w/2,yU-h/2,w,h), string.Empty, stUpgrade))
				{
					// Exactly one of these branches matches, because the outer check already
					// limited Menu.car to 1 to 5.
					if(Menu.car == 1)
					{
						MotorTexts.car1Lvl ++;
						PlayerPrefs.SetInt("car1MotorLvl", MotorTexts.car1Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 2)
					{
						MotorTexts.car2Lvl ++;
						PlayerPrefs.SetInt("car2MotorLvl", MotorTexts.car2Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 3)
					{
						MotorTexts.car3Lvl ++;
						PlayerPrefs.SetInt("car3MotorLvl", MotorTexts.car3Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 4)
					{
						MotorTexts.car4Lvl ++;
						PlayerPrefs.SetInt("car4MotorLvl", MotorTexts.car4Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 5)
					{
						MotorTexts.car5Lvl ++;
						PlayerPrefs.SetInt("car5MotorLvl", MotorTexts.car5Lvl);
						PlayerPrefs.Save();
					}
					Menu.totalMoney -= MotorTexts.cost;
					PlayerPrefs.SetInt("money", Menu.totalMoney);
					PlayerPrefs.Save();
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(xU-w/2,yU-h/2,w,h), upgradeNot);
			}
		}
		// The motor picture is drawn every frame, whatever the upgrade state, at 35% of screen
		// height tall.
		GUI.DrawTexture(new Rect(x1-wTex1/2, yTex-hTex/2, wTex1, hTex), motor);
	}
}

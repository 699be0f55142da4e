/*
 * Body-upgrade screen for the car in Menu.car. A back button returns to scene 4. An upgrade button
 * shows only while that car's body level is below 3 and Menu.totalMoney covers BodyTexts.cost; a
 * click raises the level by one and charges the cost. Both changes are saved at once under keys
 * Menu.Start reads, and Menu.Start turns the levels into strength values on its next run.
 */
using UnityEngine;

public class MenuBody : MonoBehaviour
{
	public Texture2D back, backPr, body, upgrade, upgradePr, upgradeNot;
	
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
	private float hTex = Screen.height*0.3f;
	
	public static int car1BodyLvl;
	public static int car2BodyLvl;
	public static int car3BodyLvl;
	public static int car4BodyLvl;
	public static int car5BodyLvl;
	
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
		
		// && binds tighter than ||, so each clause pairs a car index with that car's own level. At
		// level 3, or for an index outside 1 to 5, nothing is drawn in the upgrade slot.
		if(Menu.car == 1 && BodyTexts.car1Lvl < 3 || Menu.car == 2 && BodyTexts.car2Lvl < 3 || Menu.car == 3 && BodyTexts.car3Lvl < 3 || Menu.car == 4 && BodyTexts.car4Lvl < 3 || Menu.car == 5 && BodyTexts.car5Lvl < 3)
		{
			if(Menu.totalMoney >= BodyTexts.cost)
			{
				if(GUI.Button(new Rect(xU-w/2,yU-h/2,w,h), string.Empty, stUpgrade))
				{
					if(Menu.car == 1)
					{
						BodyTexts.car1Lvl ++;
						PlayerPrefs.SetInt("car1BodyLvl", BodyTexts.car1Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 2)
					{
						BodyTexts.car2Lvl ++;
						PlayerPrefs.SetInt("car2BodyLvl", BodyTexts.car2Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 3)
					{
						BodyTexts.car3Lvl ++;
						PlayerPrefs.SetInt("car3BodyLvl", BodyTexts.car3Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 4)
					{
						BodyTexts.car4Lvl ++;
						PlayerPrefs.SetInt("car4BodyLvl", BodyTexts.car4Lvl);
						PlayerPrefs.Save();
					}
					if(Menu.car == 5)
					{
						BodyTexts.car5Lvl ++;
						PlayerPrefs.SetInt("car5BodyLvl", BodyTexts.car5Lvl);
						PlayerPrefs.Save();
					}
					// The cost is charged after the level is saved. With exactly the cost in hand,
					// the balance drops to 0.
					Menu.totalMoney -= BodyTexts.cost;
					PlayerPrefs.SetInt("money", Menu.totalMoney);
					PlayerPrefs.Save();
				}
			}
			else
			{
				// With too little money, a non-clickable image takes the button's place.
				GUI.DrawTexture(new Rect(xU-w/2,yU-h/2,w,h), upgradeNot);
			}
		}
		GUI.DrawTexture(new Rect(x1-wTex1/2, yTex-hTex/2, wTex1, hTex), body);
	}
}

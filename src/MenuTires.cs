/*
 * Shows a tire image, a back button and an upgrade button that raises the selected car's tire
 * level by one, up to 3, when money covers the cost. The selected car comes from Menu.car, and the
 * levels and price come from TiresTexts statics. Each purchase writes both the new level and the
 * reduced money to PlayerPrefs.
 */
using UnityEngine;

public class MenuTires : MonoBehaviour 
{
	public static int car1TiresLvl;
	public static int car2TiresLvl;
	public static int car3TiresLvl;
	public static int car4TiresLvl;
	public static int car5TiresLvl;

	public Texture2D back;
	public Texture2D backPr;
	public Texture2D tires;
	public Texture2D upgrade;
	public Texture2D upgradePr;
	public Texture2D upgradeNot;

	private GUIStyle stBack = new GUIStyle();
	private GUIStyle stUpgrade = new GUIStyle();

	/// <summary>
	/// Sizes and centres are screen fractions fixed when the component is created; each Rect
	/// subtracts half its size to centre on them.
	/// </summary>
	private float w = Screen.width * 0.2f;
	private float h = Screen.height * 0.13f;
	private float yB = Screen.height * 0.9f;
	private float xB = Screen.width * 0.87f;
	private float xU = Screen.width * 0.5f;
	private float yU = Screen.height * 0.8f;
	private float yTex = Screen.height * 0.58f;
	private float x1 = Screen.width * 0.48f;
	private float wTex1 = Screen.width * 0.27f;
	private float hTex = Screen.height * 0.35f;
	void Start () 
	{
		stBack.normal.background = back;
		stBack.active.background = backPr;

		stUpgrade.normal.background = upgrade;
		stUpgrade.active.background = upgradePr;
	}
	

	void Update () 
	{
	
	}

	private void OnGUI()
	{
		if(GUI.Button(new Rect(xB - w/2 , yB - h/2 , w, h) , string.Empty , stBack))
		{
			Application.LoadLevel(4);
		}

		// At level 3 neither the upgrade button nor its greyed texture is drawn, so that slot
		// stays empty.
		if(((Menu.car == 1 && TiresTexts.car1Lvl < 3) || (Menu.car == 2 && TiresTexts.car2Lvl < 3) || (Menu.car == 3 && TiresTexts.car3Lvl < 3) || (Menu.car == 4 && TiresTexts.car4Lvl < 3) || (Menu.car == 5 && TiresTexts.car5Lvl < 3)))
		{
			// With too little money the greyed texture replaces the button, so no purchase can be
			// made.
			if(Menu.totalMoney >= TiresTexts.cost)
			{
				if(GUI.Button(new Rect (xU - w/2 , yU - h/2 , w, h) , string.Empty , stUpgrade))
				{
					if(Menu.car == 1)
					{
						TiresTexts.car1Lvl ++;
						PlayerPrefs.SetInt("car1TiresLvl" , TiresTexts.car1Lvl);
						PlayerPrefs.Save();
					}
					
					if(Menu.car == 2)
					{
						TiresTexts.car2Lvl ++;
						PlayerPrefs.SetInt("car2TiresLvl" , TiresTexts.car2Lvl);
						PlayerPrefs.Save();
					}
					
					if(Menu.car == 3)
					{
						TiresTexts.car3Lvl ++;
						PlayerPrefs.SetInt("car3TiresLvl" , TiresTexts.car3Lvl);
						PlayerPrefs.Save();
					}
					
					if(Menu.car == 4)
					{
						TiresTexts.car4Lvl ++;
						PlayerPrefs.SetInt("car4TiresLvl" , TiresTexts.car4Lvl);
						PlayerPrefs.Save();
					}
					
					if(Menu.car == 5)
					{
						TiresTexts.car5Lvl ++;
						PlayerPrefs.SetInt("car5TiresLvl" , TiresTexts.car5Lvl);
						PlayerPrefs.Save();
					}
					// Money is taken once after the per-car branches; only the branch matching
					// Menu.car runs, so one level rises per press.
					Menu.totalMoney -= TiresTexts.cost;
					
					PlayerPrefs.SetInt("money" , Menu.totalMoney);
					PlayerPrefs.Save();
				}
			}
			else
			{
				GUI.DrawTexture(new Rect (xU - w/2 , yU - h/2 , w, h) , upgradeNot);
			}
		}

		GUI.DrawTexture(new Rect(x1 - wTex1/2 , yTex - hTex/2 , wTex1 , hTex) , tires);

	}
}

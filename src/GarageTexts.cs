/*
 * Each frame, fills one GUIText garage stat line for the car selected in Menu.car. The line is
 * chosen by the GameObject's name: Power, TiresGrip or Strength. It shows the upgraded value from
 * MotorTexts, TiresTexts or BodyTexts. While that car's upgrade level is 0, it falls back to the
 * base value in VehicleControl. Position, anchor and font size are set again every frame, so the
 * layout follows changes in screen width.
 */
using UnityEngine;

public class GarageTexts : MonoBehaviour 
{


	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {
	
		// The name must match exactly; an object with any other name gets no layout and no text.
		if (transform.name == "Power") 
		{
			
			// GUIText positions are in viewport coordinates, so 0.03 is 3% from the left edge; the
			// three stat rows sit at heights 0.9, 0.78 and 0.66, spaced 0.12 apart.
			transform.position = new Vector3 (0.03f, 0.9f, 1f);	
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;	
			// Integer division: a screen 1280 px wide gives size 42, rounded down from 42.67.
			guiText.fontSize =  Screen.width / 30;
			
			// A Menu.car value outside 1 to 5 matches no branch and leaves the previous text in
			// place.
			if (Menu.car == 1)
			{
				// Written first, then overwritten below when the car has no upgrades, so level 0
				// always shows the base power.
				guiText.text = "Power: " + MotorTexts.currentPower1;
				
				if (MotorTexts.car1Lvl == 0)
				{
					guiText.text = "Power: " + VehicleControl.car1Power;
				}
				
			}
			else if (Menu.car == 2)
			{
				guiText.text = "Power: " + MotorTexts.currentPower2;
				
				if (MotorTexts.car2Lvl == 0)
				{
					guiText.text = "Power: " + VehicleControl.car2Power;
				}
			}
			else if (Menu.car == 3)
			{
				guiText.text = "Power: " + MotorTexts.currentPower3;
				
				if (MotorTexts.car3Lvl == 0)
				{
					guiText.text = "Power: " + VehicleControl.car3Power;
				}
			}
			else if (Menu.car == 4)
			{
				guiText.text = "Power: " + MotorTexts.currentPower4;
				
				if (MotorTexts.car4Lvl == 0)
				{
					guiText.text = "Power: " + VehicleControl.car4Power;
				}
			}
			else if (Menu.car == 5)
			{
				guiText.text = "Power: " + MotorTexts.currentPower5;
				
				if (MotorTexts.car5Lvl == 0)
				{
					guiText.text = "Power: " + VehicleControl.car5Power;
				}
			}
		}
		
		// Same pattern as the Power row, reading TiresTexts and the VehicleControl tire grip
		// fields.
		if (transform.name == "TiresGrip") 
		{
			
			transform.position = new Vector3 (0.03f, 0.78f, 1f);	
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;	
			guiText.fontSize =  Screen.width / 30;
			
			if (Menu.car == 1)
			{
				guiText.text = "Tires grip: " + TiresTexts.currentTiresGrip1;
				
				if (TiresTexts.car1Lvl == 0)
				{
					guiText.text = "Tires grip: " + VehicleControl.car1TiresGrip;
				}
				
			}
			else if (Menu.car == 2)
			{
				guiText.text = "Tires grip: " + TiresTexts.currentTiresGrip2;
				
				if (TiresTexts.car2Lvl == 0)
				{
					guiText.text = "Tires grip: " + VehicleControl.car2TiresGrip;
				}
			}
			else if (Menu.car == 3)
			{
				guiText.text = "Tires grip: " + TiresTexts.currentTiresGrip3;
				
				if (TiresTexts.car3Lvl == 0)
				{
					guiText.text = "Tires grip: " + VehicleControl.car3TiresGrip;
				}
			}
			else if (Menu.car == 4)
			{
				guiText.text = "Tires grip: " + TiresTexts.currentTiresGrip4;
				
				if (TiresTexts.car4Lvl == 0)
				{
					guiText.text = "Tires grip: " + VehicleControl.car4TiresGrip;
				}
			}
			else if (Menu.car == 5)
			{
				guiText.text = "Tires grip: " + TiresTexts.currentTiresGrip5;
				
				if (TiresTexts.car5Lvl == 0)
				{
					guiText.text = "Tires grip: " + VehicleControl.car5TiresGrip;
				}
			}
		}
		
		// Same pattern again for body strength, placed one row lower.
		if (transform.name == "Strength") 
		{
			
			transform.position = new Vector3 (0.03f, 0.66f, 1f);	
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;	
			guiText.fontSize =  Screen.width / 30;
			
			if (Menu.car == 1)
			{
				guiText.text = "Strength: " + BodyTexts.currentStrength1;
				
				if (BodyTexts.car1Lvl == 0)
				{
					guiText.text = "Strength: " + VehicleControl.car1Strength;
				}
				
			}
			else if (Menu.car == 2)
			{
				guiText.text = "Strength: " + BodyTexts.currentStrength2;
				
				if (BodyTexts.car2Lvl == 0)
				{
					guiText.text = "Strength: " + VehicleControl.car2Strength;
				}
			}
			else if (Menu.car == 3)
			{
				guiText.text = "Strength: " + BodyTexts.currentStrength3;
				
				if (BodyTexts.car3Lvl == 0)
				{
					guiText.text = "Strength: " + VehicleControl.car3Strength;
				}
			}
			else if (Menu.car == 4)
			{
				guiText.text = "Strength: " + BodyTexts.currentStrength4;
				
				if (BodyTexts.car4Lvl == 0)
				{
					guiText.text = "Strength: " + VehicleControl.car4Strength;
				}
			}
			else if (Menu.car == 5)
			{
				guiText.text = "Strength: " + BodyTexts.currentStrength5;
				
				if (BodyTexts.car5Lvl == 0)
				{
					guiText.text = "Strength: " + VehicleControl.car5Strength;
				}
			}
		}
	
	}
}

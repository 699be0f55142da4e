/*
 * Computes the engine upgrade price and the current and next power for the car selected in
 * Menu.car, and writes one line of that data into the GUIText of the object it sits on. The same
 * script runs on several objects: the object's name picks which line it shows and where it sits,
 * while the prices and powers go into statics that every copy recomputes each frame. Power is the
 * car's base value from VehicleControl plus the increment of each level reached.
 */
using UnityEngine;

public class MotorTexts : MonoBehaviour 
{
	public static int car1Lvl;
	public static int car2Lvl;
	public static int car3Lvl;
	public static int car4Lvl;
	public static int car5Lvl;

	/// <summary>
	/// Power increments per level: carNAddK is added when car N goes from level K-1 to K, so car 1
	/// at level 2 has its base power plus 3 plus 5.
	/// </summary>
	public static int car1Add1 = 3;
	public static int car1Add2 = 5;
	public static int car1Add3 = 5;

	public static int car2Add1 = 5;
	public static int car2Add2 = 7;
	public static int car2Add3 = 8;

	public static int car3Add1 = 8;
	public static int car3Add2 = 10;
	public static int car3Add3 = 12;

	public static int car4Add1 = 8;
	public static int car4Add2 = 11;
	public static int car4Add3 = 14;

	public static int car5Add1 = 10;
	public static int car5Add2 = 13;
	public static int car5Add3 = 15;

	/// <summary>
	/// Price of the next engine level for the selected car, shared by all copies; no branch
	/// reassigns it at level 3.
	/// </summary>
	public static int cost;

	public static int currentPower1;
	public static int currentPower2;
	public static int currentPower3;
	public static int currentPower4;
	public static int currentPower5;
	/// <summary>
	/// Power after the next upgrade of the selected car; it is left unchanged at level 3, where the
	/// text shows a dash instead.
	/// </summary>
	public static int nextLvlPower;

	void Start () 
	{
	
	}

	/// <summary>
	/// Runs every frame on each copy, so a change to Menu.car or to a level shows up on the next
	/// frame with no call from other code.
	/// </summary>
	void Update () 
	{
		// Only the block for the selected car matches; a level outside 0 to 2 leaves cost at
		// whatever was last set, which may be another car's price.
		if(Menu.car == 1)
		{
			if(car1Lvl == 0)
			{
				cost = 240;
			}
			else
			{
				if(car1Lvl == 1)
				{
					cost = 280;
				}
				else
				{
					if(car1Lvl == 2)
					{
						cost = 340;
					}
				}
			}
		}

		if(Menu.car == 2)
		{
			if(car2Lvl == 0)
			{
				cost = 360;
			}
			else
			{
				if(car2Lvl == 1)
				{
					cost = 500;
				}
				else
				{
					if(car2Lvl == 2)
					{
						cost = 680;
					}
				}
			}
		}

		if(Menu.car == 3)
		{
			if(car3Lvl == 0)
			{
				cost = 440;
			}
			else
			{
				if(car3Lvl == 1)
				{
					cost = 700;
				}
				else
				{
					if(car3Lvl == 2)
					{
						cost = 1000;
					}
				}
			}
		}

		if(Menu.car == 4)
		{
			if(car4Lvl == 0)
			{
				cost = 760;
			}
			else
			{
				if(car4Lvl == 1)
				{
					cost = 1300;
				}
				else
				{
					if(car4Lvl == 2)
					{
						cost = 1800;
					}
				}
			}
		}

		if(Menu.car == 5)
		{
			if(car5Lvl == 0)
			{
				cost = 1000;
			}
			else
			{
				if(car5Lvl == 1)
				{
					cost = 1560;
				}
				else
				{
					if(car5Lvl == 2)
					{
						cost = 2400;
					}
				}
			}
		}

		// Example: car 3 at level 2 gives currentPower3 = car3Power + 8 + 10 and nextLvlPower =
		// that total + 12; at level 3 all three increments are included and nextLvlPower is left
		// as it was.
		if(Menu.car == 1)
		{
			if(car1Lvl == 0)
			{
				currentPower1 = VehicleControl.car1Power;
				nextLvlPower = currentPower1 + car1Add1;
			}
			else
			{
				if(car1Lvl == 1)
				{
					currentPower1 = VehicleControl.car1Power + car1Add1;
					nextLvlPower = currentPower1 + car1Add2;
				}
				else
				{
					if(car1Lvl == 2)
					{
						currentPower1 = VehicleControl.car1Power + car1Add1 + car1Add2;
						nextLvlPower = currentPower1 + car1Add3;
					}
					else
					{
						if(car1Lvl == 3)
						{
							currentPower1 = VehicleControl.car1Power + car1Add1 + car1Add2 + car1Add3;
						}
					}
				}
			}
		}

		if(Menu.car == 2)
		{
			if(car2Lvl == 0)
			{
				currentPower2 = VehicleControl.car2Power;
				nextLvlPower = currentPower2 + car2Add1;
			}
			else
			{
				if(car2Lvl == 1)
				{
					currentPower2 = VehicleControl.car2Power + car2Add1;
					nextLvlPower = currentPower2 + car2Add2;
				}
				else
				{
					if(car2Lvl == 2)
					{
						currentPower2 = VehicleControl.car2Power + car2Add1 + car2Add2;
						nextLvlPower = currentPower2 + car2Add3;
					}
					else
					{
						if(car2Lvl == 3)
						{
							currentPower2 = VehicleControl.car2Power + car2Add1 + car2Add2 + car2Add3;
						}
					}
				}
			}
		}

		if(Menu.car == 3)
		{
			if(car3Lvl == 0)
			{
				currentPower3 = VehicleControl.car3Power;
				nextLvlPower = currentPower3 + car3Add1;
			}
			else
			{
				if(car3Lvl == 1)
				{
					currentPower3 = VehicleControl.car3Power + car3Add1;
					nextLvlPower = currentPower3 + car3Add2;
				}
				else
				{
					if(car3Lvl == 2)
					{
						currentPower3 = VehicleControl.car3Power + car3Add1 + car3Add2;
						nextLvlPower = currentPower3 + car3Add3;
					}
					else
					{
						if(car3Lvl == 3)
						{
							currentPower3 = VehicleControl.car3Power + car3Add1 + car3Add2 + car3Add3;
						}
					}
				}
			}
		}

		if(Menu.car == 4)
		{
			if(car4Lvl == 0)
			{
				currentPower4 = VehicleControl.car4Power;
				nextLvlPower = currentPower4 + car4Add1;
			}
			else
			{
				if(car4Lvl == 1)
				{
					currentPower4 = VehicleControl.car4Power + car4Add1;
					nextLvlPower = currentPower4 + car4Add2;
				}
				else
				{
					if(car4Lvl == 2)
					{
						currentPower4 = VehicleControl.car4Power + car4Add1 + car4Add2;
						nextLvlPower = currentPower4 + car4Add3;
					}
					else
					{
						if(car4Lvl == 3)
						{
							currentPower4 = VehicleControl.car4Power + car4Add1 + car4Add2 + car4Add3;
						}
					}
				}
			}
		}

		if(Menu.car == 5)
		{
			if(car5Lvl == 0)
			{
				currentPower5 = VehicleControl.car5Power;
				nextLvlPower = currentPower5 + car5Add1;
			}
			else
			{
				if(car5Lvl == 1)
				{
					currentPower5 = VehicleControl.car5Power + car5Add1;
					nextLvlPower = currentPower5 + car5Add2;
				}
				else
				{
					if(car5Lvl == 2)
					{
						currentPower5 = VehicleControl.car5Power + car5Add1 + car5Add2;
						nextLvlPower = currentPower5 + car5Add3;
					}
					else
					{
						if(car5Lvl == 3)
						{
							currentPower5 = VehicleControl.car5Power + car5Add1 + car5Add2 + car5Add3;
						}
					}
				}
			}
		}

		// Positions are viewport fractions measured from the bottom-left corner, as GUIText uses,
		// so x 0.03 and y 0.9 put this line near the top-left.
		if(transform.name == "Power")
		{
			Vector3 position = transform.position;
			position.x = 0.03f;
			position.y = 0.9f;
			position.z = 1;
			transform.position = position;
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			// A 1200-pixel-wide screen gives a font size of 40; the integer division drops any
			// remainder.
			guiText.fontSize = Screen.width / 30;
			
			// A car index outside 1 to 5 sets no text here, leaving whatever the GUIText already
			// held.
			if(Menu.car == 1)
			{
				guiText.text = "Current power: " + currentPower1;
			}
			
			if(Menu.car == 2)
			{
				guiText.text = "Current power: " + currentPower2;
			}

			if(Menu.car == 3)
			{
				guiText.text = "Current power: " + currentPower3;
			}

			if(Menu.car == 4)
			{
				guiText.text = "Current power: " + currentPower4;
			}

			if(Menu.car == 5)
			{
				guiText.text = "Current power: " + currentPower5;
			}
		}

		if(transform.name == "NextLvlPower")
		{	
			Vector3 position = transform.position;
			position.x = 0.03f;
			position.y = 0.7f;
			position.z = 1;
			transform.position = position;
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.width / 30;
			// The number is written first and is then replaced with a dash when the selected car
			// is at level 3, the highest level handled here.
			guiText.text = "Next level power: " + nextLvlPower;
		
			if(Menu.car == 1)
			{
				if(car1Lvl == 3)
				{
					guiText.text = "Next level power: -";
				}
			}
			
			if(Menu.car == 2)
			{
				if(car2Lvl == 3)
				{
					guiText.text = "Next level power: -";
				}
			}
	
			if(Menu.car == 3)
			{
				if(car3Lvl == 3)
				{
					guiText.text = "Next level power: -";
				}
			}
	
			if(Menu.car == 4)
			{
				if(car4Lvl == 3)
				{
					guiText.text = "Next level power: -";
				}
			}
	
			if(Menu.car == 5)
			{
				if(car5Lvl == 3)
				{
					guiText.text = "Next level power: -";
				}
			}

		}

		// Sits at y 0.8, between the power line at 0.9 and the next-level line at 0.7.
		if(transform.name == "CurrentLvl")
		{	
			Vector3 position = transform.position;
			position.x = 0.03f;
			position.y = 0.8f;
			position.z = 1;
			transform.position = position;
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.width / 30;
			
			if(Menu.car == 1)
			{
				guiText.text = "Current level: " + car1Lvl;
			}
			
			if(Menu.car == 2)
			{
				guiText.text = "Current level: " + car2Lvl;
			}

			if(Menu.car == 3)
			{
				guiText.text = "Current level: " + car3Lvl;
			}

			if(Menu.car == 4)
			{
				guiText.text = "Current level: " + car4Lvl;
			}

			if(Menu.car == 5)
			{
				guiText.text = "Current level: " + car5Lvl;
			}
		}

		// TotalMoney and Cost sit in a second column starting at x 0.61; the money line reads
		// Menu.totalMoney directly rather than a value computed above.
		if(transform.name == "TotalMoney")
		{	
			Vector3 position = transform.position;
			position.x = 0.61f;
			position.y = 0.9f;
			position.z = 1;
			transform.position = position;
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.width / 30;
			guiText.text = "Total money: " + Menu.totalMoney +" $";
		}

		if(transform.name == "Cost")
		{	
			Vector3 position = transform.position;
			position.x = 0.61f;
			position.y = 0.78f;
			position.z = 1;
			transform.position = position;
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.width / 30;
			// At level 3 cost still holds an earlier price, so the dash replacements below decide
			// what appears.
			guiText.text = "Upgrade cost: " + cost + " $";

			if(Menu.car == 1)
			{
				if(car1Lvl == 3)
				{
					guiText.text = "Upgrade cost: -";
				}
			}
			
			if(Menu.car == 2)
			{
				if(car2Lvl == 3)
				{
					guiText.text = "Upgrade cost: -";
				}
			}
			
			if(Menu.car == 3)
			{
				if(car3Lvl == 3)
				{
					guiText.text = "Upgrade cost: -";
				}
			}
			
			if(Menu.car == 4)
			{
				if(car4Lvl == 3)
				{
					guiText.text = "Upgrade cost: -";
				}
			}
			
			if(Menu.car == 5)
			{
				if(car5Lvl == 3)
				{
					guiText.text = "Upgrade cost: -";
				}
			}

		}
	}
}

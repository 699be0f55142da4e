/*
 * Drives the text labels of a tire-upgrade screen for whichever of five cars Menu.car selects.
 * Each frame it picks the next upgrade's price from a fixed table by that car's level, then works
 * out the car's current grip as VehicleControl's base grip plus the bonuses of every level already
 * bought, and the next level's grip as current plus the following bonus. Every instance runs this
 * same computation into shared static fields, then uses its own GameObject name to choose which
 * GUIText label it places, sizes and fills. Level 3 is handled as the top level: no next grip or
 * cost is computed, and those labels show a dash.
 */
using UnityEngine;

public class TiresTexts : MonoBehaviour {

	/// <summary>
	/// Tire upgrade level of each car; the code below handles 0 through 3, and any other value
	/// leaves grip and cost as they were on earlier frames.
	/// </summary>
	public static int car1Lvl;
	public static int car2Lvl;
	public static int car3Lvl;
	public static int car4Lvl;
	public static int car5Lvl;

	/// <summary>
	/// Grip bonus granted by each of the three upgrade levels; bonuses stack, so car 1 at level 2
	/// has base + 10 + 12 = base + 22.
	/// </summary>
	public static float car1Add1 = 10f;
	public static float car1Add2 = 12f;
	public static float car1Add3 = 15f;

	public static float car2Add1 = 12f;
	public static float car2Add2 = 16f;
	public static float car2Add3 = 20f;

	public static float car3Add1 = 14f;
	public static float car3Add2 = 21f;
	public static float car3Add3 = 27f;

	public static float car4Add1 = 17f;
	public static float car4Add2 = 27f;
	public static float car4Add3 = 35f;

	public static float car5Add1 = 21f;
	public static float car5Add2 = 30f;
	public static float car5Add3 = 40f;

	/// <summary>
	/// Grip at the current level, one per car, recomputed only for the selected car, so the other
	/// cars keep whatever value they had when last selected.
	/// </summary>
	public static float currentTiresGrip1;
	public static float currentTiresGrip2;
	public static float currentTiresGrip3;
	public static float currentTiresGrip4;
	public static float currentTiresGrip5;

	/// <summary>
	/// Grip after the next upgrade for the selected car only; at level 3 nothing assigns it, so it
	/// keeps an old value, which is why its label is overwritten with a dash.
	/// </summary>
	public static float nextLvlTiresGrip;

	/// <summary>
	/// Price of the selected car's next upgrade; at level 3 no branch assigns it, so it keeps its
	/// last value and the Cost label hides it.
	/// </summary>
	public static int cost;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	// Cost table by car and level, e.g. car 4 at level 1 costs 580; levels outside 0 to 2 leave
	// cost unchanged.
	if (Menu.car == 1) {
						if (car1Lvl == 0) {
								cost = 140;
						}
						if (car1Lvl == 1) {
							cost = 180;
						}
						if (car1Lvl == 2) {
							cost = 230;
						}
				}
		if (Menu.car == 2) {
			if (car2Lvl == 0) {
				cost = 210;
			}
			if (car2Lvl == 1) {
				cost = 260;
			}
			if (car2Lvl == 2) {
				cost = 320;
			}
		}
		if (Menu.car == 3) {
			if (car3Lvl == 0) {
				cost = 250;
			}
			if (car3Lvl == 1) {
				cost = 340;
			}
			if (car3Lvl == 2) {
				cost = 460;
			}
		}
		if (Menu.car == 4) {
			if (car4Lvl == 0) {
				cost = 400;
			}
			if (car4Lvl == 1) {
				cost = 580;
			}
			if (car4Lvl == 2) {
				cost = 1000;
			}
		}
		if (Menu.car == 5) {
			if (car5Lvl == 0) {
				cost = 620;
			}
			if (car5Lvl == 1) {
				cost = 860;
			}
			if (car5Lvl == 2) {
				cost = 1180;
			}
		}

		// Grip is rebuilt from base plus bonuses every frame, e.g. car 3 at level 2 gives current
		// = base + 14 + 21 = base + 35 and next = base + 35 + 27 = base + 62.
		if (Menu.car == 1) {
						if (car1Lvl == 0) {
							currentTiresGrip1 = VehicleControl.car1TiresGrip;
							nextLvlTiresGrip = currentTiresGrip1 + car1Add1;
						}
						if (car1Lvl == 1) {
							currentTiresGrip1 = VehicleControl.car1TiresGrip + car1Add1;
							nextLvlTiresGrip = currentTiresGrip1 + car1Add2;
						}
						if (car1Lvl == 2) {
							currentTiresGrip1 = VehicleControl.car1TiresGrip + car1Add1 + car1Add2;
							nextLvlTiresGrip = currentTiresGrip1 + car1Add3;
						}
						if (car1Lvl == 3) {
							currentTiresGrip1 = VehicleControl.car1TiresGrip + car1Add1 + car1Add2 + car1Add3;
						}
				}
		if (Menu.car == 2) {
			if (car2Lvl == 0) {
				currentTiresGrip2 = VehicleControl.car2TiresGrip;
				nextLvlTiresGrip = currentTiresGrip2 + car2Add1;
			}
			if (car2Lvl == 1) {
				currentTiresGrip2 = VehicleControl.car2TiresGrip + car2Add1;
				nextLvlTiresGrip = currentTiresGrip2 + car2Add2;
			}
			if (car2Lvl == 2) {
				currentTiresGrip2 = VehicleControl.car2TiresGrip + car2Add1 + car2Add2;
				nextLvlTiresGrip = currentTiresGrip2 + car2Add3;
			}
			if (car2Lvl == 3) {
				currentTiresGrip2 = VehicleControl.car2TiresGrip + car2Add1 + car2Add2 + car2Add3;
			}
		}
		if (Menu.car == 3) {
			if (car3Lvl == 0) {
				currentTiresGrip3 = VehicleControl.car3TiresGrip;
				nextLvlTiresGrip = currentTiresGrip3 + car3Add1;
			}
			if (car3Lvl == 1) {
				currentTiresGrip3 = VehicleControl.car3TiresGrip + car3Add1;
				nextLvlTiresGrip = currentTiresGrip3 + car3Add2;
			}
			if (car3Lvl == 2) {
				currentTiresGrip3 = VehicleControl.car3TiresGrip + car3Add1 + car3Add2;
				nextLvlTiresGrip = currentTiresGrip3 + car3Add3;
			}
			if (car3Lvl == 3) {
				currentTiresGrip3 = VehicleControl.car3TiresGrip + car3Add1 + car3Add2 + car3Add3;
			}
		}
		if (Menu.car == 4) {
			if (car4Lvl == 0) {
				currentTiresGrip4 = VehicleControl.car4TiresGrip;
				nextLvlTiresGrip = currentTiresGrip4 + car4Add1;
			}
			if (car4Lvl == 1) {
				currentTiresGrip4 = VehicleControl.car4TiresGrip + car4Add1;
				nextLvlTiresGrip = currentTiresGrip4 + car4Add2;
			}
			if (car4Lvl == 2) {
				currentTiresGrip4 = VehicleControl.car4TiresGrip + car4Add1 + car4Add2;
				nextLvlTiresGrip = currentTiresGrip4 + car4Add3;
			}
			if (car4Lvl == 3) {
				currentTiresGrip4 = VehicleControl.car4TiresGrip + car4Add1 + car4Add2 + car4Add3;
			}
		}
		if (Menu.car == 5) {
			if (car5Lvl == 0) {
				currentTiresGrip5 = VehicleControl.car5TiresGrip;
				nextLvlTiresGrip = currentTiresGrip5 + car5Add1;
			}
			if (car5Lvl == 1) {
				currentTiresGrip5 = VehicleControl.car5TiresGrip + car5Add1;
				nextLvlTiresGrip = currentTiresGrip5 + car5Add2;
			}
			if (car5Lvl == 2) {
				currentTiresGrip5 = VehicleControl.car5TiresGrip + car5Add1 + car5Add2;
				nextLvlTiresGrip = currentTiresGrip5 + car5Add3;
			}
			if (car5Lvl == 3) {
				currentTiresGrip5 = VehicleControl.car5TiresGrip + car5Add1 + car5Add2 + car5Add3;
			}
		}



		// GUIText positions are fractions of the screen, so x 0.03 puts this label near the left
		// edge and y 0.9 near the top; z only orders overlapping GUI elements.
		if (transform.name == "Grip") {
						Vector3 pos = transform.position;
						pos.x = 0.03f;
						pos.y = 0.9f;
						pos.z = 1;
						transform.position = pos;

						guiText.anchor = TextAnchor.MiddleLeft;
						guiText.alignment = TextAlignment.Left;

						// Font size follows screen width with integer division, e.g. 1200 pixels
						// gives 40, so labels keep their proportion across resolutions.
						guiText.fontSize = Screen.width / 30;

						if (Menu.car == 1) {
							guiText.text = "Current tires grip: " + currentTiresGrip1;
						}
						if (Menu.car == 2) {
							guiText.text = "Current tires grip: " + currentTiresGrip2;
						}
						if (Menu.car == 3) {
							guiText.text = "Current tires grip: " + currentTiresGrip3;
						}
						if (Menu.car == 4) {
							guiText.text = "Current tires grip: " + currentTiresGrip4;
						}
						if (Menu.car == 5) {
							guiText.text = "Current tires grip: " + currentTiresGrip5;
						}
				}
		// The next-level text is written first and then replaced by a dash when the selected car
		// is at level 3.
		if (transform.name == "NextLvlGrip") {
			Vector3 pos = transform.position;
			pos.x = 0.03f;
			pos.y = 0.7f;
			pos.z = 1;
			transform.position = pos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			
			guiText.fontSize = Screen.width / 30;

			guiText.text = "Next level tires grip: " + nextLvlTiresGrip;

			if (Menu.car == 1 && car1Lvl == 3) {
				guiText.text = "Next level tires grip: -";
			}
			if (Menu.car == 2 && car2Lvl == 3) {
				guiText.text = "Next level tires grip: -";
			}
			if (Menu.car == 3 && car3Lvl == 3) {
				guiText.text = "Next level tires grip: -";
			}
			if (Menu.car == 4 && car4Lvl == 3) {
				guiText.text = "Next level tires grip: -";
			}
			if (Menu.car == 5 && car5Lvl == 3) {
				guiText.text = "Next level tires grip: -";
			}

		}
		// Shows the raw level number, 0 to 3, between the grip labels at y 0.8.
		if (transform.name == "CurrentLvl") {
			Vector3 pos = transform.position;
			pos.x = 0.03f;
			pos.y = 0.8f;
			pos.z = 1;
			transform.position = pos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			
			guiText.fontSize = Screen.width / 30;



			if (Menu.car == 1) {
				guiText.text = "Current level: " + car1Lvl;
			}
			if (Menu.car == 2) {
				guiText.text = "Current level: " + car2Lvl;
			}
			if (Menu.car == 3) {
				guiText.text = "Current level: " + car3Lvl;
			}
			if (Menu.car == 4) {
				guiText.text = "Current level: " + car4Lvl;
			}
			if (Menu.car == 5) {
				guiText.text = "Current level: " + car5Lvl;
			}
		
		
		}
		// Money and cost labels form a second column on the right at x 0.61.
		if (transform.name == "TotalMoney") {
			Vector3 pos = transform.position;
			pos.x = 0.61f;
			pos.y = 0.9f;
			pos.z = 1;
			transform.position = pos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			
			guiText.fontSize = Screen.width / 30;
			
			guiText.text = "Total money: " + Menu.totalMoney + " $";
		
		
		}
		// Same pattern as the next-level label: the price is written, then replaced by a dash at
		// level 3, since cost then holds a stale value.
		if (transform.name == "Cost") {
			Vector3 pos = transform.position;
			pos.x = 0.61f;
			pos.y = 0.78f;
			pos.z = 1;
			transform.position = pos;
			
			guiText.anchor = TextAnchor.MiddleLeft;
			guiText.alignment = TextAlignment.Left;
			
			guiText.fontSize = Screen.width / 30;
			
			guiText.text = "Upgrade cost: " + cost + " $";


			if (Menu.car == 1 && car1Lvl == 3) {
				guiText.text = "Upgrade cost: -";
			}
			if (Menu.car == 2 && car2Lvl == 3) {
				guiText.text = "Upgrade cost: -";
			}
			if (Menu.car == 3 && car3Lvl == 3) {
				guiText.text = "Upgrade cost: -";
			}
			if (Menu.car == 4 && car4Lvl == 3) {
				guiText.text = "Upgrade cost: -";
			}
			if (Menu.car == 5 && car5Lvl == 3) {
				guiText.text = "Upgrade cost: -";
			}
		
		}
	    
		
	}
	
}

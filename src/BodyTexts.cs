/*
 * Each frame this works out, for the car picked in Menu.car, the price of its next upgrade and its
 * current and next-level strength from that car's upgrade level (0 to 3). It then fills one
 * GUIText label, chosen by the GameObject's name. All values live in static fields, so several
 * label objects running this script compute the same numbers and each shows its own piece. At
 * level 3 the next-strength and cost labels show "-".
 */
using UnityEngine;

public class BodyTexts : MonoBehaviour
{

	/// <summary>
	/// Upgrade level of each car; only levels 0 to 3 are handled, and 3 is treated as fully
	/// upgraded.
	/// </summary>
	public static int car1Lvl;
	public static int car2Lvl;
	public static int car3Lvl;
	public static int car4Lvl;
	public static int car5Lvl;

	/// <summary>
	/// Strength added by each upgrade step, summed on top of VehicleControl's base strength; for
	/// car 1, level 1 is base+12, level 2 is base+32 and level 3 is base+66.
	/// </summary>
	public static float car1Add1 = 12.0f;
	public static float car1Add2 = 20.0f;
	public static float car1Add3 = 34.0f;
	public static float car2Add1 = 20.0f;
	public static float car2Add2 = 32.0f;
	public static float car2Add3 = 47.0f;
	public static float car3Add1 = 21.0f;
	public static float car3Add2 = 32.0f;
	public static float car3Add3 = 46.0f;
	public static float car4Add1 = 25.0f;
	public static float car4Add2 = 40.0f;
	public static float car4Add3 = 55.0f;
	public static float car5Add1 = 30.0f;
	public static float car5Add2 = 48.0f;
	public static float car5Add3 = 74.0f;

	/// <summary>
	/// Each car keeps its own current strength, while nextLvlStrength and cost are one pair of
	/// values that always belong to whichever car is selected.
	/// </summary>
	public static float currentStrength1;
	public static float currentStrength2;
	public static float currentStrength3;
	public static float currentStrength4;
	public static float currentStrength5;
	public static float nextLvlStrength;
	/// <summary>
	/// Price of the next upgrade; at level 3 nothing sets it, so it keeps an older value and the
	/// Cost label shows "-" instead.
	/// </summary>
	public static int cost;

	void Start()
	{
	
	}
	
	/// <summary>
	/// Runs on every object carrying this script: cost first, then strengths, then the label that
	/// matches this object's name.
	/// </summary>
	void Update()
	{
		// Cost table by car and level, e.g. car 1 at level 0 costs 180 and at level 2 costs 310;
		// level 3 or any other Menu.car value leaves cost unchanged.
		if (Menu.car == 1) {
			if(car1Lvl == 0)
			{
				cost = 180;
			}
			if(car1Lvl == 1)
			{
				cost = 240;
			}
			if(car1Lvl == 2)
			{
				cost = 310;
			}
		}
		if (Menu.car == 2) {
			if(car2Lvl == 0)
			{
				cost = 250;
			}
			if(car2Lvl == 1)
			{
				cost = 320;
			}
			if(car2Lvl == 2)
			{
				cost = 390;
			}
		}
		if (Menu.car == 3) {
			if(car3Lvl == 0)
			{
				cost = 320;
			}
			if(car3Lvl == 1)
			{
				cost = 380;
			}
			if(car3Lvl == 2)
			{
				cost = 460;
			}
		}
		if (Menu.car == 4) {
			if(car4Lvl == 0)
			{
				cost = 420;
			}
			if(car4Lvl == 1)
			{
				cost = 530;
			}
			if(car4Lvl == 2)
			{
				cost = 660;
			}
		}
		if (Menu.car == 5) {
			if(car5Lvl == 0)
			{
				cost = 540;
			}
			if(car5Lvl == 1)
			{
				cost = 800;
			}
			if(car5Lvl == 2)
			{
				cost = 1180;
			}
		}
		// Current strength is the base plus the increments of the levels already bought, and next
		// strength adds the following increment; car 1 at level 1 gives base+12 now and base+32
		// next.
		if (Menu.car == 1) {
			if(car1Lvl == 0) {
				currentStrength1 = VehicleControl.car1Strength;
				nextLvlStrength = currentStrength1 + car1Add1;
			}
			if(car1Lvl == 1) {
				currentStrength1 = VehicleControl.car1Strength + car1Add1;
				nextLvlStrength = currentStrength1 + car1Add2;
			}
			if(car1Lvl == 2) {
				currentStrength1 = VehicleControl.car1Strength + car1Add1 + car1Add2;
				nextLvlStrength = currentStrength1 + car1Add3;
			}
			// At level 3 nextLvlStrength is not assigned, so it still holds the value from the
			// last frame before; the label code replaces it with "-".
			if(car1Lvl == 3) {
				currentStrength1 = VehicleControl.car1Strength + car1Add1 + car1Add2 + car1Add3;
			}
		}
		if (Menu.car == 2) {
			if(car2Lvl == 0) {
				currentStrength2 = VehicleControl.car2Strength;
				nextLvlStrength = currentStrength2 + car2Add1;
			}
			if(car2Lvl == 1) {
				currentStrength2 = VehicleControl.car2Strength + car2Add1;
				nextLvlStrength = currentStrength2 + car2Add2;
			}
			if(car2Lvl == 2) {
				currentStrength2 = VehicleControl.car2Strength + car2Add1 + car2Add2;
				nextLvlStrength = currentStrength2 + car2Add3;
			}
			if(car2Lvl == 3) {
				currentStrength2 = VehicleControl.car2Strength + car2Add1 + car2Add2 + car2Add3;
			}
		}
		if (Menu.car == 3) {
			if(car3Lvl == 0) {
				currentStrength3 = VehicleControl.car3Strength;
				nextLvlStrength = currentStrength3 + car3Add1;
			}
			if(car3Lvl == 1) {
				currentStrength3 = VehicleControl.car3Strength + car3Add1;
				nextLvlStrength = currentStrength3 + car3Add2;
			}
			if(car3Lvl == 2) {
				currentStrength3 = VehicleControl.car3Strength + car3Add1 + car3Add2;
				nextLvlStrength = currentStrength3 + car3Add3;
			}
			if(car3Lvl == 3) {
				currentStrength3 = VehicleControl.car3Strength + car3Add1 + car3Add2 + car3Add3;
			}
		}
		if (Menu.car == 4) {
			if(car4Lvl == 0) {
				currentStrength4 = VehicleControl.car4Strength;
				nextLvlStrength = currentStrength4 + car4Add1;
			}
			if(car4Lvl == 1) {
				currentStrength4 = VehicleControl.car4Strength + car4Add1;
				nextLvlStrength = currentStrength4 + car4Add2;
			}
			if(car4Lvl == 2) {
				currentStrength4 = VehicleControl.car4Strength + car4Add1 + car4Add2;
				nextLvlStrength = currentStrength4 + car4Add3;
			}
			if(car4Lvl == 3) {
				currentStrength4 = VehicleControl.car4Strength + car4Add1 + car4Add2 + car4Add3;
			}
		}
		if (Menu.car == 5) {
			if(car5Lvl == 0) {
				currentStrength5 = VehicleControl.car5Strength;
				nextLvlStrength = currentStrength5 + car5Add1;
			}
			if(car5Lvl == 1) {
				currentStrength5 = VehicleControl.car5Strength + car5Add1;
				nextLvlStrength = currentStrength5 + car5Add2;
			}
			if(car5Lvl == 2) {
				currentStrength5 = VehicleControl.car5Strength + car5Add1 + car5Add2;
				nextLvlStrength = currentStrength5 + car5Add3;
			}
			if(car5Lvl == 3) {
				currentStrength5 = VehicleControl.car5Strength + car5Add1 + car5Add2 + car5Add3;
			}
		}

		// GUIText positions are viewport fractions, so x 0.03 and y 0.9 place the text near the
		// top-left; the font scales with screen width, e.g. 1920/30 = 64.
		if (transform.name == "Strength") {
			Vector3 v = transform.position;
			v.x = 0.03f;
			v.y = 0.9f;
			v.z = 1.0f;
			transform.position = v;
			guiText.anchor = TextAnchor.UpperLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.width / 30;
			if (Menu.car == 1) {
				guiText.text = "Current strength: " + currentStrength1;
			}
			if (Menu.car == 2) {
				guiText.text = "Current strength: " + currentStrength2;
			}
			if (Menu.car == 3) {
				guiText.text = "Current strength: " + currentStrength3;
			}
			if (Menu.car == 4) {
				guiText.text = "Current strength: " + currentStrength4;
			}
			if (Menu.car == 5) {
				guiText.text = "Current strength: " + currentStrength5;
			}
		}

		// The text is first built from nextLvlStrength and then overwritten with "-" at level 3,
		// because the stored value is stale there.
		if (transform.name == "NextLvlStrength") {
			Vector3 v = transform.position;
			v.x = 0.03f;
			v.y = 0.7f;
			v.z = 1.0f;
			transform.position = v;
			guiText.anchor = TextAnchor.UpperLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.width / 30;
			guiText.text = "Next level strength: " + nextLvlStrength;
			if (Menu.car == 1 && car1Lvl == 3) {
				guiText.text = "Next level strength: -";
			}
			if (Menu.car == 2 && car2Lvl == 3) {
				guiText.text = "Next level strength: -";
			}
			if (Menu.car == 3 && car3Lvl == 3) {
				guiText.text = "Next level strength: -";
			}
			if (Menu.car == 4 && car4Lvl == 3) {
				guiText.text = "Next level strength: -";
			}
			if (Menu.car == 5 && car5Lvl == 3) {
				guiText.text = "Next level strength: -";
			}
		}

		// Shows the raw level number of the selected car, between 0 and 3.
		if (transform.name == "CurrentLvl") {
			Vector3 v = transform.position;
			v.x = 0.03f;
			v.y = 0.8f;
			v.z = 1.0f;
			transform.position = v;
			guiText.anchor = TextAnchor.UpperLeft;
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

		// x 0.61 places this label and the cost label in a right-hand column beside the strength
		// labels.
		if (transform.name == "TotalMoney") {
			Vector3 v = transform.position;
			v.x = 0.61f;
			v.y = 0.9f;
			v.z = 1.0f;
			transform.position = v;
			guiText.anchor = TextAnchor.UpperLeft;
			guiText.alignment = TextAlignment.Left;
			guiText.fontSize = Screen.width / 30;
			guiText.text = "Total money: " + Menu.totalMoney + " $";
		}

		// As with next strength, the cost set from the table is replaced with "-" once the
		// selected car is at level 3.
		if (transform.name == "Cost") {
			Vector3 v = transform.position;
			v.x = 0.61f;
			v.y = 0.78f;
			v.z = 1.0f;
			transform.position = v;
			guiText.anchor = TextAnchor.UpperLeft;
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

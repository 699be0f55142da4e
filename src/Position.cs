/*
 * Shows the finishing place as a large centred ordinal once VehicleControl reports the finish, and
 * raises the saved access level after a top-three place on the current level.
 */
using UnityEngine;

public class Position : MonoBehaviour 
{
	void Start () 
	{
	
	}

	void Update () 
	{
		Vector3 position = transform.position;
		position.x = 0.5f;
		position.y = 0.68f;
		transform.position = position;
		guiText.anchor = TextAnchor.MiddleCenter;
		guiText.alignment = TextAlignment.Center;
		guiText.fontSize = Screen.height / 8;
		guiText.text = "";

		if(VehicleControl.finish)
		{
			if(VehicleControl.position == 1)
			{
				guiText.text = VehicleControl.position + "-st place";
			}
		
			if(VehicleControl.position == 2)
			{
				guiText.text = VehicleControl.position + "-nd place";
			}
			
			if(VehicleControl.position == 3)
			{
				guiText.text = VehicleControl.position + "-rd place";
			}
		
			if(VehicleControl.position > 3)
			{
				guiText.material.color = Color.white;
				guiText.text = VehicleControl.position + "-th place";
			}

			// The equality check allows one step per race: with lvl 2 and access 2, third place
			// saves 3, and later frames see 3 ≠ 2.
			if(VehicleControl.position < 4 && Menu.access == LvlMenu.lvl)
			{
				Menu.access ++;
				PlayerPrefs.SetInt("racingAccess" , Menu.access);
				PlayerPrefs.Save();
			}
		}
	}
}

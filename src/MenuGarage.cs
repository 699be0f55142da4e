/*
 * Garage screen where the player steps Menu.car through cars 1 to 5, skipping any car whose access
 * flag is not 1. The next arrow is live only when some higher-numbered car is available, and it
 * jumps to the nearest one. The previous arrow is live for any car above 1 and moves to the
 * nearest lower available car, with car 1 always reachable. Back saves the selection under 'car'
 * and loads scene 0.
 */
using UnityEngine;

public class MenuGarage : MonoBehaviour
{
	public Texture2D back, backPr, next, nextNot, prev, prevNot;
	
	private float w = Screen.width*0.2f;
	private float h = Screen.height*0.13f;
	private float yB = Screen.height*0.9f;
	private float xB = Screen.width*0.5f;
	private float yA = Screen.height*0.7f;
	private float xR = Screen.width*0.9f;
	private float xL = Screen.width*0.25f;
	/// <summary>
	/// Both arrow sides are sized from screen height, so the arrows stay square.
	/// </summary>
	private float wA = Screen.height*0.18f;
	private float hA = Screen.height*0.18f;
	
	private GUIStyle stBack = new GUIStyle();
	private GUIStyle stNext = new GUIStyle();
	private GUIStyle stPrev = new GUIStyle();
	
	void Start()
	{
		stBack.normal.background = back;
		stBack.active.background = backPr;
		stNext.normal.background = next;
		// The pressed image is the same as the normal one, so the arrows show no pressed state.
		stNext.active.background = next;
		stPrev.normal.background = prev;
		stPrev.active.background = prev;
	}
	

	void Update()
	{
		
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(xB-w/2,yB-h/2,w,h), string.Empty, stBack))
		{
			// Menu.Start reads this key, so the selection survives a restart.
			PlayerPrefs.SetInt("car", Menu.car);
			PlayerPrefs.Save();
			
			Application.LoadLevel(0);
		}
		// Example: with car = 1, car2Access = 0 and car3Access = 1, next is enabled and the chain
		// below moves to car 3. Car 5 never matches, so from car 5 only the disabled image is
		// drawn.
		if(Menu.car == 4 && Menu.car5Access == 1
			|| Menu.car == 3 && (Menu.car5Access == 1 || Menu.car4Access == 1)
			|| Menu.car == 2 && (Menu.car5Access == 1 || Menu.car4Access == 1 || Menu.car3Access == 1)
			|| Menu.car == 1 && (Menu.car5Access == 1 || Menu.car4Access == 1 || Menu.car3Access == 1 || Menu.car2Access == 1))
			{
				if(GUI.Button(new Rect(xR-wA/2,yA-hA/2,wA,hA), string.Empty, stNext))
			{
				if(Menu.car == 1)
				{
					if(Menu.car2Access == 1)
					{
						Menu.car ++;
					}
					else if(Menu.car3Access == 1)
					{
						Menu.car += 2;
					}
					else if(Menu.car4Access == 1)
					{
						Menu.car += 3;
					}
					else if(Menu.car5Access == 1)
					{
						Menu.car += 4;
					}
				}
				else if(Menu.car == 2)
				{
					if(Menu.car3Access == 1)
					{
						Menu.car ++;
					}
					else if(Menu.car4Access == 1)
					{
						Menu.car += 2;
					}
					else if(Menu.car5Access == 1)
					{
						Menu.car += 3;
					}
				}
				else if(Menu.car == 3)
				{
					if(Menu.car4Access == 1)
					{
						Menu.car ++;
					}
					else if(Menu.car5Access == 1)
					{
						Menu.car += 2;
					}
				}
				else if(Menu.car == 4)
				{
					Menu.car ++;
				}
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(xR-wA/2,yA-hA/2,wA,hA), nextNot);
		}
		
		if(Menu.car > 1)
		{
			if(GUI.Button(new Rect(xL-wA/2,yA-hA/2,wA,hA), string.Empty, stPrev))
			{
				if(Menu.car == 5)
				{
					if(Menu.car4Access == 1)
					{
						Menu.car --;
					}
					else if(Menu.car3Access == 1)
					{
						Menu.car -= 2;
					}
					else if(Menu.car2Access == 1)
					{
						Menu.car -= 3;
					}
					else
					{
						Menu.car -= 4;
					}
				}
				else if(Menu.car == 4)
				{
					if(Menu.car3Access == 1)
					{
						Menu.car --;
					}
					else if(Menu.car2Access == 1)
					{
						Menu.car -= 2;
					}
					else
					{
						Menu.car -= 3;
					}
				}
				else if(Menu.car == 3)
				{
					if(Menu.car2Access == 1)
					{
						Menu.car --;
					}
					else
					{
						Menu.car -= 2;
					}
				}
				else
				{
					Menu.car --;
				}
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(xL-wA/2,yA-hA/2,wA,hA), prevNot);
		}
		
	}
}

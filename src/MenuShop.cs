/*
 * Lets the player step through cars 2 to 5 and buy car 2 with saved money, skipping cars already
 * owned. The static car index is chosen in Start and is then changed only by the next and previous
 * buttons in OnGUI, which read the access flags and money kept as statics on Menu. Buying updates
 * those statics and writes them to PlayerPrefs at once, while cars above 2 get a link button
 * instead of a purchase.
 */
using UnityEngine;

public class MenuShop : MonoBehaviour 
{
	public static int car;

	public Texture2D back;
	public Texture2D backPr;
	public Texture2D next;
	public Texture2D nextNot;
	public Texture2D prev;
	public Texture2D prevNot;
	public Texture2D buy;
	public Texture2D buyPr;
	public Texture2D buyNot;
	public Texture2D buyFull;
	public Texture2D buyFullPressed;

	private GUIStyle stBack = new GUIStyle();
	private GUIStyle stNext = new GUIStyle();
	private GUIStyle stPrev = new GUIStyle();
	private GUIStyle stBuy = new GUIStyle();
	private GUIStyle stBuyFull = new GUIStyle();

	private float w = Screen.width * 0.2f;
	private float h = Screen.height * 0.13f;
	private float yB = Screen.height * 0.9f;
	private float xB = Screen.width * 0.13f;
	private float yBuy = Screen.height * 0.9f;
	private float xBuy = Screen.width * 0.87f;
	private float yA = Screen.height * 0.7f;
	private float xR = Screen.width * 0.8f;
	private float xL = Screen.width * 0.16f;
	private float wA = Screen.height * 0.18f;
	private float hA = Screen.height * 0.18f;
	private float hBuyFull = Screen.height * 0.15f;


	private void Start () 
	{
		stBack.normal.background = back;
		stBack.active.background = backPr;
		
		stNext.normal.background = next;
		stNext.active.background = next;

		stPrev.normal.background = prev;
		stPrev.active.background = prev;

		stBuy.normal.background = buy;
		stBuy.active.background = buyPr;

		stBuyFull.normal.background = buyFull;
		stBuyFull.active.background = buyFullPressed;

		// Starts on the lowest car from 2 to 4 whose access flag is 0; if all three are owned it
		// falls back to 5 without checking car5Access.
		if(Menu.car2Access == 0)
		{
			car = 2;
		}
		else
		{
			if(Menu.car3Access == 0)
			{
				car = 3;
			}
			else
			{
				if(Menu.car4Access == 0)
				{
					car = 4;
				}
				else
				{
					car = 5;
				}
			}
		}
	}

	private void Update () 
	{
		
	}

	private void OnGUI()
	{
		if(GUI.Button(new Rect(xB - w/2, yB - h/2 , w, h) , string.Empty , stBack))
		{
			Application.LoadLevel(0);
		}
		
		// Car 2 is the only car bought with money. Once it is owned, or without enough money, a
		// greyed button is drawn in its place.
		if(car == 2 && Menu.car2Access == 0 && Menu.totalMoney >= ShopTexts.cost2)
		{
			if(GUI.Button(new Rect(xBuy - w/2, yBuy - h/2 , w, h) , string.Empty , stBuy))
			{
				// Access and money are each saved and flushed immediately, so the purchase
				// survives a quit before the player leaves the shop.
				Menu.car2Access = 1;
				Menu.totalMoney -= ShopTexts.cost2;
				
				PlayerPrefs.SetInt("car2Access" , Menu.car2Access);
				PlayerPrefs.Save();
				
				PlayerPrefs.SetInt("money" , Menu.totalMoney);
				PlayerPrefs.Save();
			}
		}
		else
		{
			if (car == 2)
			{
				GUI.DrawTexture(new Rect(xBuy - w/2, yBuy - h/2 , w, h) , buyNot);
			}
		}
		// Every car above 2 shows this button, owned or not, and it uses the height hBuyFull
		// instead of h.
		if(car > 2)
		{
			if(GUI.Button(new Rect(xBuy - w/2, yBuy - hBuyFull/2 , w, hBuyFull) , string.Empty , stBuyFull))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racing");
			}
		}
		
		// Next is enabled only when some car above the current one still has access 0; otherwise a
		// greyed arrow is drawn in its place.
		if(car == 4 && Menu.car5Access == 0 ||car == 3 && (Menu.car5Access == 0 || Menu.car4Access == 0) || (car == 2 && (Menu.car5Access == 0 || Menu.car4Access == 0 || Menu.car3Access == 0)))
		{
			if(GUI.Button(new Rect(xR - wA/2, yA - hA/2 , wA, hA) , string.Empty , stNext))
			{
				// Jumps straight to the nearest unowned car above: with car 3 owned and car 4 not,
				// car 2 moves to 4 through car += 2.
				if(car == 2)
				{
					if(Menu.car3Access == 0)
					{
						car ++;
					}
					else
					{
						if(Menu.car4Access == 0)
						{
							car += 2;
						}
						else
						{
							if(Menu.car5Access == 0)
							{
								car += 3;
							}
						}
					}
				}
				else
				{
					if(car == 3)
					{
						if(Menu.car4Access == 0)
						{
							car ++;
						}
						else
						{
							if(Menu.car5Access == 0)
							{
								car += 2;
							}
						}
					}
					else
					{
						if(car == 4)
						{
							car ++;
						}
					}
				}
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(xR - wA/2, yA - hA/2 , wA, hA) , nextNot);
		}
		
		// Previous mirrors next: it is live only when a lower car, from 2 upward, still has access
		// 0.
		if(car == 3 && Menu.car2Access == 0 || car == 4 && (Menu.car2Access == 0 || Menu.car3Access == 0) || car == 5 && (Menu.car2Access == 0 || Menu.car3Access == 0 || Menu.car4Access == 0))
		{
			if(GUI.Button(new Rect(xL - wA/2, yA - hA/2 , wA, hA) , string.Empty , stPrev))
			{
				// Example: from car 5 with car 4 owned and car 3 unowned, car -= 2 lands on 3, so
				// this button only lands on unowned cars.
				if(car == 5)
				{
					if(Menu.car4Access == 0)
					{
						car --;
					}
					else
					{
						if(Menu.car3Access == 0)
						{
							car -= 2;
						}
						else
						{
							if(Menu.car2Access == 0)
							{
								car -= 3;
							}
						}
					}
				}
				else
				{
					if(car == 4)
					{
						if(Menu.car3Access == 0)
						{
							car --;
						}
						else
						{
							if(Menu.car2Access == 0)
							{
								car -= 2;
							}
						}
					}
					else
					{
						if(car == 3)
						{
							car --;
						}
					}
				}
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(xL - wA/2, yA - hA/2 , wA, hA) , prevNot);
		}

	}



}

/*
 * Draws the level select screen with immediate mode GUI: ten level buttons on a four-column,
 * three-row grid, number textures beside them, lock icons over levels above Menu.access, and a
 * back button. Choosing an unlocked level stores its number in the static lvl and loads scene
 * loading. LoadingGame in that scene then loads scene lvl + loading. Back returns to scene 0.
 */
using UnityEngine;

public class LvlMenu : MonoBehaviour 
{
	public static int lvl;
	/// <summary>
	/// Scene index of the loading scene, and also the offset added to lvl to reach a level's scene;
	/// for example, level 1 is scene 9.
	/// </summary>
	public static int loading = 8;
	public Texture2D lvl1;
	public Texture2D lvl2;
	public Texture2D lvl3;
	public Texture2D lvl4;
	public Texture2D lvl5;
	public Texture2D lvl6;
	public Texture2D lvl7;
	public Texture2D lvl8;
	public Texture2D lvl9;
	public Texture2D lvl10;
	public Texture2D n1;
	public Texture2D n2;
	public Texture2D n3;
	public Texture2D n4;
	public Texture2D n5;
	public Texture2D n6;
	public Texture2D n7;
	public Texture2D n8;
	public Texture2D n9;
	public Texture2D n10;
	public Texture2D back;
	public Texture2D backPressed;
	public Texture2D lockTex;
	/// <summary>
	/// Empty styles, so each button draws only the background texture assigned in Start.
	/// </summary>
	private GUIStyle stBack = new GUIStyle ();
	private GUIStyle stLvl1 = new GUIStyle ();
	private GUIStyle stLvl2 = new GUIStyle ();
	private GUIStyle stLvl3 = new GUIStyle ();
	private GUIStyle stLvl4 = new GUIStyle ();
	private GUIStyle stLvl5 = new GUIStyle ();
	private GUIStyle stLvl6 = new GUIStyle ();
	private GUIStyle stLvl7 = new GUIStyle ();
	private GUIStyle stLvl8 = new GUIStyle ();
	private GUIStyle stLvl9 = new GUIStyle ();
	private GUIStyle stLvl10 = new GUIStyle ();
	/// <summary>
	/// Computed once when the component is created. Column centers at 0.14, 0.38, 0.62 and 0.86 of
	/// width are 0.24 apart, leaving 0.04 between buttons that are 0.2 wide. Rows at 0.17, 0.5 and
	/// 0.83 are 0.33 apart for buttons 0.28 high.
	/// </summary>
	private float wButton = Screen.width * 0.2f;
	private float hButton = Screen.height * 0.28f;
	private float yTop = Screen.height * 0.17f;
	private float yMiddle = Screen.height * 0.5f;
	private float yBottom = Screen.height * 0.83f;
	private float x1 = Screen.width * 0.14f;
	private float x2 = Screen.width * 0.38f;
	private float x3 = Screen.width * 0.62f;
	private float x4 = Screen.width * 0.86f;
	private float wLock = Screen.width * 0.08f;
	/// <summary>
	/// hLock is also scaled by width rather than height, so the lock keeps its proportions on any
	/// aspect ratio.
	/// </summary>
	private float hLock = Screen.width * 0.09f;
	private float numDistanceX = Screen.width * 0.08f;
	private float numDistanceY = Screen.height * 0.09f;
	private float wNum = Screen.width * 0.03f;
	private float hNum = Screen.height * 0.08f;
	private float wB = Screen.width * 0.2f;
	private float hB = Screen.height * 0.13f;
	private float yB = Screen.height * 0.9f;
	private float xB = Screen.width * 0.87f;
	
	// Use this for initialization
	void Start () {

		// The textures are inspector fields, so they are assigned here and not in the style
		// initializers.
		stBack.normal.background = back;
		stBack.active.background = backPressed;
		stLvl1.normal.background = lvl1;
		stLvl2.normal.background = lvl2;
		stLvl3.normal.background = lvl3;
		stLvl4.normal.background = lvl4;
		stLvl5.normal.background = lvl5;
		stLvl6.normal.background = lvl6;
		stLvl7.normal.background = lvl7;
		stLvl8.normal.background = lvl8;
		stLvl9.normal.background = lvl9;
		stLvl10.normal.background = lvl10;

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI()
	{
		
		// Each rect is centered on its grid point by subtracting half its size; on a screen 1280
		// px wide, level 1 spans x 51.2 to 307.2.
		if (GUI.Button (new Rect (x1 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl1))
		{
			lvl = 1;
			Application.LoadLevel (loading);
		}
		
		// GUI.Button comes before the access check so the button is still drawn when locked, and a
		// click then does nothing. Swapping the operands would skip drawing the button.
		if (GUI.Button (new Rect (x2 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl2) && Menu.access >= 2)
		{
			lvl = 2;
			Application.LoadLevel (loading);
		}
		
		if (GUI.Button (new Rect (x3 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl3) && Menu.access >= 3)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.FenmeZa.Racing");
		}
		
		if (GUI.Button (new Rect (x4 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl4))
		{
			
		}
		
		if (GUI.Button (new Rect (x1 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl5))
		{
			
		}
		
		if (GUI.Button (new Rect (x2 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl6))
		{
			
		}
		
		if (GUI.Button (new Rect (x3 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl7))
		{
			
		}
		
		if (GUI.Button (new Rect (x4 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl8))
		{
			
		}
		
		if (GUI.Button (new Rect (x1 - wButton / 2, yBottom - hButton / 2, wButton, hButton), string.Empty, stLvl9))
		{
			
		}
		
		if (GUI.Button (new Rect (x2 - wButton / 2, yBottom - hButton / 2, wButton, hButton), string.Empty, stLvl10))
		{
			
		}
		
		if (GUI.Button (new Rect (xB - wB / 2, yB - hB / 2, wB, hB), string.Empty, stBack))
		{
			Application.LoadLevel (0);
		}
		
		// The number textures sit up and to the left of each button center, offset by numDistanceX
		// and numDistanceY.
		GUI.DrawTexture(new Rect(x1 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n1);
		GUI.DrawTexture(new Rect(x2 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n2);
		GUI.DrawTexture(new Rect(x3 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n3);
		GUI.DrawTexture(new Rect(x4 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n4);
		GUI.DrawTexture(new Rect(x1 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n5);
		GUI.DrawTexture(new Rect(x2 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n6);
		GUI.DrawTexture(new Rect(x3 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n7);
		GUI.DrawTexture(new Rect(x4 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n8);
		GUI.DrawTexture(new Rect(x1 - numDistanceX - wNum / 2, yBottom - numDistanceY - hNum / 2, wNum, hNum), n9);
		// The tenth number uses its own wider rect, 0.056 of screen width, with its left edge 0.01
		// width left of the offset point instead of centered on it.
		GUI.DrawTexture(new Rect(x2 - numDistanceX - Screen.width * 0.01f, yBottom - numDistanceY - hNum / 2, Screen.width * 0.056f, hNum), n10);
		
		// The locks are drawn after the buttons so they appear on top. Level n is covered while
		// Menu.access is below n; for example, access 3 leaves locks on levels 4 to 10.
		if (Menu.access < 2)
		{
			GUI.DrawTexture(new Rect(x2 - wLock/2, yTop - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 3)
		{
			GUI.DrawTexture(new Rect(x3 - wLock/2, yTop - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 4)
		{
			GUI.DrawTexture(new Rect(x4 - wLock/2, yTop - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 5)
		{
			GUI.DrawTexture(new Rect(x1 - wLock/2, yMiddle - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 6)
		{
			GUI.DrawTexture(new Rect(x2 - wLock/2, yMiddle - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 7)
		{
			GUI.DrawTexture(new Rect(x3 - wLock/2, yMiddle - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 8)
		{
			GUI.DrawTexture(new Rect(x4 - wLock/2, yMiddle - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 9)
		{
			GUI.DrawTexture(new Rect(x1 - wLock/2, yBottom - hLock/2, wLock, hLock), lockTex);
		}
		
		if (Menu.access < 10)
		{
			GUI.DrawTexture(new Rect(x2 - wLock/2, yBottom - hLock/2, wLock, hLock), lockTex);
		}
		
	}
	
	
}

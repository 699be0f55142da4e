/*
 * Draws a back button and three image buttons, each with an illustration above it, and loads a
 * different scene when one is pressed. Start copies the inspector textures into GUIStyles once,
 * and OnGUI, which Unity calls for every GUI event, lays the controls out from screen fractions
 * computed when the component is created.
 */
using UnityEngine;

public class MenuRepair : MonoBehaviour 
{
	public Texture2D back;
	public Texture2D backPr;
	public Texture2D motor;
	public Texture2D tires;
	public Texture2D body;
	public Texture2D motorBut;
	public Texture2D motorPr;
	public Texture2D bodyBut;
	public Texture2D bodyPr;
	public Texture2D tiresBut;
	public Texture2D tiresPr;
	
	private GUIStyle stBack = new GUIStyle();
	private GUIStyle stMotor = new GUIStyle();
	private GUIStyle stBody = new GUIStyle();
	private GUIStyle stTires = new GUIStyle();

	/// <summary>
	/// Layout values are fractions of the screen size taken when the component is created, so a
	/// later resolution change does not move the controls.
	/// </summary>
	private float w = Screen.width * 0.2f;
	private float h = Screen.height * 0.13f;
	private float yB = Screen.height * 0.9f;
	private float xB = Screen.width * 0.13f;

	private float wS = Screen.width * 0.15f;
	private float hS = Screen.height * 0.1f;
	private float yS = Screen.height * 0.64f;

	private float yTex = Screen.height * 0.48f;
	private float x1 = Screen.width * 0.48f;
	private float x2 = Screen.width * 0.68f;
	private float x3 = Screen.width * 0.88f;
	private float wTex1 = Screen.width * 0.18f;
	private float wTex2 = Screen.width * 0.15f;
	private float wTex3 = Screen.width * 0.2f;
	private float hTex = Screen.height * 0.2f;

	private void Start () 
	{
		stBack.normal.background = back;
		stBack.active.background = backPr;

		stMotor.normal.background = motorBut;
		stMotor.active.background = motorPr;
		
		stTires.normal.background = tiresBut;
		stTires.active.background = tiresPr;
		
		stBody.normal.background = bodyBut;
		stBody.active.background = bodyPr;
	}

	private void Update () 
	{
	
	}

	private void OnGUI()
	{
		// Each Rect is centred on its x, y point by subtracting half its size; on a 1000×800
		// screen the back button is 200×104 with its corner at (30, 668).
		if(GUI.Button(new Rect(xB - w/2, yB - h/2, w, h) , string.Empty , stBack))
		{
			Application.LoadLevel(0);
		}

		if(GUI.Button(new Rect(x1 - wS/2 , yS - hS/2 , wS , hS) , string.Empty , stMotor))
		{
			Application.LoadLevel(5);
		}

		if(GUI.Button(new Rect(x2 - wS/2 , yS - hS/2, wS , hS) , string.Empty , stTires))
		{
			Application.LoadLevel(6);
		}

		if(GUI.Button(new Rect(x3 - wS/2 , yS - hS/2, wS , hS) , string.Empty , stBody))
		{
			Application.LoadLevel(7);
		}


		GUI.DrawTexture(new Rect(x1 - wTex1/2 , yTex - hTex/2 , wTex1 , hTex) , motor);
		GUI.DrawTexture(new Rect(x2 - wTex2/2 , yTex - hTex/2 , wTex2 , hTex) , tires);
		GUI.DrawTexture(new Rect(x3 - wTex3/2 , yTex - hTex/2 , wTex3 , hTex) , body);



	}



}

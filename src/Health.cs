/*
 * Tracks the player's hit points in a static field that other scripts can change, and clamps them
 * at zero. At zero it raises a static explosion flag and spawns one explosion prefab. OnGUI draws
 * an icon and a health bar.
 */
using UnityEngine;

public class Health : MonoBehaviour {

	
	public Texture2D healthTexG;
	public Texture2D healthTexY;
	public Texture2D healthTexR;
	public Texture2D cross;
	private float maxHP = 100.0f;
	private float w;
	private float h;
	private float wC;
	private float x;
	private float y;
	public static float currentHP;
	public static bool explosion;
	public GameObject explosionPrefab;
	private bool spawned;
	
	// Use this for initialization
	void Start () {
		
		currentHP = maxHP;

		w = Screen.width * 0.3f;
		h = Screen.height * 0.04f;
		wC = Screen.height * 0.06f;
		y = Screen.height * 0.04f;
		x = Screen.width * 0.52f;

		explosion = false;
		spawned = false;
				
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Clamping first means the zero test below also catches damage that overshoots; for
		// example, -7 becomes 0.
		if (currentHP < 0) 
		{
			currentHP = 0;		
		}
		
		if (currentHP == 0) 
		{
			
			explosion = true;
			
			// spawned stops the prefab from being instantiated again on later frames;
			// VehicleControl.destroyed and des supply its position and rotation.
			if (VehicleControl.explosion && !spawned)
			{
				spawned = true;
				Instantiate(explosionPrefab, VehicleControl.destroyed, VehicleControl.des);
			}
		}
	}
	
	
	
	void OnGUI()
	{
		GUI.DrawTexture( new Rect(x - w / 2 - wC - wC * 0.3f, y - wC / 2, wC, wC), cross);
		
		GUI.Box( new Rect(x - w / 2, y - h / 2, w, h), string.Empty);

		// Bar width is proportional to HP: 35 HP draws 0.35 of w with healthTexY. At 50 or more
		// the bar uses healthTexG, and below 20 it uses healthTexR.
		if (currentHP >= maxHP * 0.5f)
		{
			GUI.DrawTexture (new Rect (x - w / 2, y - h / 2, w * currentHP / maxHP, h), healthTexG);
		}
		else if (currentHP >= maxHP * 0.2f)
		{
			GUI.DrawTexture (new Rect (x - w / 2, y - h / 2, w * currentHP / maxHP, h), healthTexY);
		}
		else
		{
			GUI.DrawTexture (new Rect (x - w / 2, y - h / 2, w * currentHP / maxHP, h), healthTexR);
		}
		
	}
}

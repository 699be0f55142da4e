/*
 * Pauses and resumes a race by setting Time.timeScale and pausing or replaying a fixed set of
 * audio sources, and draws the pause menu. Update turns a pauseRequest into a state flip, and the
 * menu's resume button feeds the same flip through resume. The static music flag keeps the music
 * choice across scene loads and is applied in Start and on resume.
 */
using UnityEngine;

public class Pause : MonoBehaviour 
{
	public static bool pause;
	public GameObject audio1;
	public GameObject audio2;
	public GameObject audio3;
	public GameObject audio4;
	public GameObject audio5;
	public GameObject audio6;
	public GameObject audio7;
	public GameObject audio8;
	public GameObject audio9;
	public GameObject audio10;
	public GameObject audio11;
	public GameObject audio12;
	public GameObject audioMusic;

	public Texture2D butResume;
	public Texture2D butResume_pressed;
	public Texture2D butMusicOn;
	public Texture2D butMusicOn_pressed;
	public Texture2D butMusicOff;
	public Texture2D butMusicOff_pressed;
	public Texture2D butRestart;
	public Texture2D butRestart_pressed;
	public Texture2D butMainMenu;
	public Texture2D butMainMenu_pressed;

	private GUIStyle stResume = new GUIStyle();
	private GUIStyle stMusicOn = new GUIStyle();
	private GUIStyle stMusicOff = new GUIStyle();
	private GUIStyle stRestart = new GUIStyle();
	private GUIStyle stMainMenu = new GUIStyle();

	private float fX;
	private float fY;
	private float fWidth;
	private float fHeight;

	public static bool resume;
	/// <summary>
	/// Update turns a pause request into a pending toggle only while the game is not paused. resume
	/// asks to leave the pause.
	/// </summary>
	public static bool toggle;
	public static bool pauseRequest; 

	public static bool music = true;
	
	void Start() 
	{
		// Statics outlive a scene, so they are reset here; otherwise a reload could start paused
		// or with an old request.
		resume = false;
		toggle = false;
		pause = false;
		pauseRequest = false;

		if(!music)
		{
			audioMusic.audio.Pause();
		}

		stResume.active.background = butResume_pressed;
		stResume.hover.background = butResume;
		stResume.normal.background = butResume;

		stMusicOn.normal.background = butMusicOn;
		stMusicOn.active.background = butMusicOn_pressed;

		stMusicOff.normal.background = butMusicOff;
		stMusicOff.active.background = butMusicOff_pressed;

		stRestart.active.background = butRestart_pressed;
		stRestart.hover.background = butRestart;
		stRestart.normal.background = butRestart;

		stMainMenu.active.background = butMainMenu_pressed;
		stMainMenu.hover.background = butMainMenu;
		stMainMenu.normal.background = butMainMenu;
	}

	void Update() 
	{
		fX = Screen.width/2;
		fWidth = Screen.width/3.6f;
		fHeight = Screen.height/6.8f;

		if(!pause)
		{
			if(pauseRequest)
			{
				toggle = true;
				pauseRequest = false;
			}
		}

		// Either flag flips the state: unpaused goes to paused and clears toggle, and paused goes
		// back and clears resume.
		if(toggle || resume)
		{
			if(!pause)
			{
				// A timeScale of 0 stops time-scaled movement and physics, but OnGUI still runs,
				// so the menu stays usable.
				Time.timeScale = 0;
				
				audio1.audio.Pause();
				audio2.audio.Pause();
				audio3.audio.Pause();
				audio4.audio.Pause();
				audio5.audio.Pause();
				audio6.audio.Pause();
				audio7.audio.Pause();
				audio8.audio.Pause();
				audio9.audio.Pause();
				audio10.audio.Pause();
				audio11.audio.Pause();
				audio12.audio.Pause();
				audioMusic.audio.Pause();
	
				pause = true;
				toggle = false;
			}
			else
			{
				Time.timeScale = 1;
				
				audio1.audio.Play();
				audio2.audio.Play();
				audio3.audio.Play();
				audio4.audio.Play();
				audio5.audio.Play();
				audio6.audio.Play();
				audio7.audio.Play();
				audio8.audio.Play();
				audio9.audio.Play();
				audio10.audio.Play();
				audio11.audio.Play();
				audio12.audio.Play();

				// Music is replayed only while the flag is on, so turning it off in the menu keeps
				// it silent after resume.
				if(music)
				{
					audioMusic.audio.Play();
				}

				pause = false;
				resume = false;
			}
		}
	}

	void OnGUI() 
	{
		if(pause)
		{
			fY = Screen.height * 0.1f;
			
			if(GUI.Button(new Rect(fX - fWidth/2, fY, fWidth, fHeight), string.Empty, stResume)) 
			{
				resume = true;
				Buttons.pauseRequest = false;
			}

			// Buttons stack downward, each placed one button height plus 1/40 of the screen height
			// below the last; on an 800-pixel-high screen that is about 117.6 plus 20 pixels.
			fY += fHeight + Screen.height/40;

			// Both music buttons share one slot; the && short-circuits, so each is drawn and
			// checked only while music has the matching value.
			if(!music && GUI.Button(new Rect(fX - fWidth/2, fY, fWidth, fHeight), string.Empty, stMusicOn)) 
			{
				music = true;
			}
			if(music && GUI.Button(new Rect(fX - fWidth/2, fY, fWidth, fHeight), string.Empty, stMusicOff))
			{
				music = false;
			}

			fY += fHeight + Screen.height/40;

			if(GUI.Button(new Rect(fX - fWidth/2, fY, fWidth, fHeight), string.Empty, stRestart))
			{
				// timeScale is global and survives a scene load, so it is restored before leaving;
				// otherwise the new scene would start frozen.
				Time.timeScale = 1;
				Application.LoadLevel(LvlMenu.loading);
			}

			fY += fHeight + Screen.height/40;

			if(GUI.Button(new Rect(fX - fWidth/2, fY, fWidth, fHeight), string.Empty, stMainMenu)) 
			{
				Time.timeScale = 1;
				Application.LoadLevel(0);
			}
		}
	}
}

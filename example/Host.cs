using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's host part: builds the objects of the loaded scene, runs frames, and turns
/// clicks, touches, triggers and collisions into the engine's input and messages.
/// </summary>
public static partial class Host
{
	public const int FenceLayer = 8, CarLayer = 9;
	public static GameObject player;
	static readonly List<Touch> fingers = new List<Touch>();
	static int wheelFinger = -1, nextFinger;

	/// <summary>Drops the running scene and builds the objects of scene level (indices as the scripts load them).</summary>
	public static void Load(int level)
	{
		Engine.objects.Clear();
		player = null;
		fingers.Clear();
		wheelFinger = -1;
		Application.loadedLevel = level;
		switch(level)
		{
			case 0: Make<Menu>("Menu"); Make<MenuRotation>("MenuRotation").world = new GameObject("World"); break;
			case 1: Make<LvlMenu>("LvlMenu"); break;
			case 2: Make<MenuGarage>("Garage"); Texts<GarageTexts>("Power", "TiresGrip", "Strength"); break;
			case 3: Make<MenuShop>("Shop"); break;
			case 4: Make<MenuRepair>("Workshop"); break;
			case 5: Make<MenuMotor>("Motor"); Texts<MotorTexts>("Power", "NextLvlPower", "CurrentLvl", "TotalMoney", "Cost"); break;
			case 6: Make<MenuTires>("Tires"); Texts<TiresTexts>("Grip", "NextLvlGrip", "CurrentLvl", "TotalMoney", "Cost"); break;
			case 7: Make<MenuBody>("Body"); Texts<BodyTexts>("Strength", "NextLvlStrength", "CurrentLvl", "TotalMoney", "Cost"); break;
			case 8: Make<LoadingGame>("Loading"); break;
			default: Race(); break;
		}
		// Every picture the scripts name gets a blank placeholder called after its field.
		foreach(GameObject go in Engine.objects)
		{
			foreach(MonoBehaviour script in go.GetComponents<MonoBehaviour>())
			{
				foreach(FieldInfo field in script.GetType().GetFields())
				{
					if(field.FieldType == typeof(Texture2D) && field.GetValue(script) == null)
					{
						field.SetValue(script, new Texture2D(1, 1) { name = field.Name });
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs n frames with the fingers held. A frame that loads a level builds that scene and runs its
	/// first frame too.
	/// </summary>
	public static void Frames(int n)
	{
		for(int i = 0; i < n; i++)
		{
			Input.touches = fingers.ToArray();
			fingers.RemoveAll(t => t.phase == TouchPhase.Ended);
			foreach(Touch t in fingers.ToArray()) Touch(t.fingerId, t.position, TouchPhase.Stationary);
			if(Engine.RunFrame())
			{
				Load(Application.loadedLevel);
				i--;
			}
		}
	}

	/// <summary>
	/// Clicks the middle of the button drawn last frame with the picture called name, and runs one
	/// frame more, in which what the click asked for shows.
	/// </summary>
	public static bool Click(string name)
	{
		foreach(GUI.Drawn item in GUI.drawn)
		{
			if(item.kind == "button" && item.texture != null && item.texture.name == name)
			{
				GUI.click = item.rect.center;
				Frames(2);
				return true;
			}
		}
		return false;
	}

	/// <summary>Puts a finger on the middle of the touch button called name.</summary>
	public static bool Hold(string name)
	{
		GameObject go = Find(name);
		if(go == null || go.GetComponent<GUITexture>() == null) return false;
		Rect inset = go.GetComponent<GUITexture>().pixelInset;
		Vector3 p = go.transform.position;
		Touch(nextFinger++, new Vector2(p.x * Screen.width + inset.center.x, p.y * Screen.height + inset.center.y), TouchPhase.Began);
		Frames(1);
		return true;
	}

	/// <summary>Lifts every finger.</summary>
	public static void Release()
	{
		foreach(Touch t in fingers.ToArray()) Touch(t.fingerId, t.position, TouchPhase.Ended);
		wheelFinger = -1;
		Frames(1);
	}

	/// <summary>
	/// Takes the steering wheel at the right of its rim, or keeps the finger already on it, and drags
	/// that finger round the centre to degrees (anticlockwise positive, -90 to 90).
	/// </summary>
	public static bool Steer(float degrees)
	{
		GUI.Drawn wheel = GUI.drawn.Find(item => item.texture != null && item.texture.name == "wheel");
		if(wheel.texture == null) return false;
		Vector2 centre = new Vector2(wheel.rect.center.x, Screen.height - wheel.rect.center.y);
		float radius = wheel.rect.width / 4;
		if(wheelFinger < 0)
		{
			wheelFinger = nextFinger++;
			Touch(wheelFinger, centre + new Vector2(radius, 0), TouchPhase.Began);
			Frames(1);
		}
		float angle = degrees * Mathf.Deg2Rad;
		Touch(wheelFinger, centre + new Vector2(radius * (float)Math.Cos(angle), radius * (float)Math.Sin(angle)), TouchPhase.Moved);
		Frames(1);
		return true;
	}

	static void Touch(int id, Vector2 position, TouchPhase phase)
	{
		fingers.RemoveAll(t => t.fingerId == id);
		fingers.Add(new Touch { fingerId = id, position = position, phase = phase });
	}

	/// <summary>The car called car, or else the player's car, enters the trigger called name.</summary>
	public static bool Trigger(string name, string car = null) { return Send(name, car, "OnTriggerEnter", go => go.GetComponent<Collider>()); }

	/// <summary>The car called car, or else the player's car, runs into the object called name.</summary>
	public static bool Collide(string name, string car = null) { return Send(name, car, "OnCollisionEnter", go => new Collision(go.transform)); }

	static bool Send(string name, string car, string message, Func<GameObject, object> value)
	{
		GameObject go = Find(name), target = car == null ? player : Find(car);
		if(target == null || go == null) return false;
		target.SendMessage(message, value(go));
		Frames(1);
		return true;
	}

	/// <summary>
	/// Sets the player's car moving at kmh, degrees off its heading (positive to the right), and its
	/// wheels on the ground rolling with the forward part of that speed; there is no physics to do it.
	/// </summary>
	public static void Speed(float kmh, float degrees = 0)
	{
		player.GetComponent<Rigidbody>().velocity = player.transform.rotation * Quaternion.Euler(0, degrees, 0) * Vector3.forward * (kmh / 3.6f);
		foreach(WheelCollider wheel in PlayerWheels())
		{
			wheel.grounded = true;
			wheel.rpm = kmh / 3.6f * (float)Math.Cos(degrees * Mathf.Deg2Rad) / (2 * Mathf.PI * wheel.radius) * 60;
		}
		Frames(1);
	}

	/// <summary>The key called name goes down for one frame.</summary>
	public static void Key(string name)
	{
		Input.keysDown.Add(name);
		Frames(1);
		Input.keysDown.Remove(name);
	}

	/// <summary>The input axis called name reads value from now on.</summary>
	public static void Axis(string name, float value)
	{
		Input.axes[name] = value;
		Frames(1);
	}

	public static GameObject Find(string name) { return Engine.objects.Find(go => go.name == name && go.active); }

	/// <summary>
	/// What is on screen: buttons, pictures and boxes drawn last frame, texts, touch buttons, the
	/// menu world's turn, and in a race what the engine would draw in 3D.
	/// </summary>
	public static List<string> Show()
	{
		List<string> lines = new List<string> { "scene " + Application.loadedLevel };
		foreach(GUI.Drawn item in GUI.drawn)
		{
			string turn = item.angle == 0 ? "" : " turned " + (-item.angle).ToString("0.#");
			lines.Add(item.kind + " " + (item.texture == null ? "-" : item.texture.name) + " " + item.rect + turn);
		}
		foreach(GameObject go in Engine.objects)
		{
			if(!go.active) continue;
			if(go.GetComponent<GUIText>() != null && go.GetComponent<GUIText>().text != "") lines.Add("text " + go.name + ": " + go.GetComponent<GUIText>().text);
			if(go.GetComponent<Button>() != null) lines.Add("touch " + go.name + (go.GetComponent<Button>().IsPressed() ? " (held)" : ""));
		}
		GameObject world = Find("World");
		if(world != null) lines.Add("world turned " + world.transform.localEulerAngles.y.ToString("0.#"));
		if(player != null) lines.AddRange(Drawn3D());
		return lines;
	}

	static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	static void Texts<T>(params string[] names) where T : Component
	{
		foreach(string name in names)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<GUIText>();
			go.AddComponent<T>();
		}
	}
}

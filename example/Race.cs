using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The race scene. The road runs ahead along z between the outer fence on the left and the inner
/// fence on the right; the cars stand on a grid, bot 1 in front and the player's car at the back.
/// </summary>
public static partial class Host
{
	static void Race()
	{
		Box("FenceOutside", "FenceOutside", new Vector3(-6.5f, 0, 150), new Vector3(1, 2, 400), FenceLayer);
		Box("FenceInside", "FenceInside", new Vector3(6.5f, 0, 150), new Vector3(1, 2, 400), FenceLayer);
		Box("Fence", "Fence", new Vector3(0, 0, 345), new Vector3(14, 2, 1), FenceLayer);
		Box("Cont1", "Untagged", new Vector3(0, 0, 100), new Vector3(12, 2, 1), 0).GetComponent<Collider>().isTrigger = true;
		Box("Cont2", "Untagged", new Vector3(0, 0, 200), new Vector3(12, 2, 1), 0).GetComponent<Collider>().isTrigger = true;
		Box("FinishCollider", "Untagged", new Vector3(0, 0, 300), new Vector3(12, 2, 1), 0).GetComponent<Collider>().isTrigger = true;
		Box("IgnoreCollider", "Untagged", new Vector3(0, 0, 250), new Vector3(12, 0.2f, 4), 0).AddComponent<IgnoreCollider>();

		player = Car("Car", "Player", new Vector3(2.5f, 0, 0));
		VehicleControl car = player.AddComponent<VehicleControl>();
		player.AddComponent<AudioSource>();
		car.cube = Part(player, "Cube", Vector3.zero, 0);
		GameObject[] wheels = Wheels(player);
		car.wheelFR = wheels[0].transform;
		car.wheelFL = wheels[1].transform;
		car.wheelBR = wheels[2].transform;
		car.wheelBL = wheels[3].transform;
		car.lazerL = Part(player, "LazerL", new Vector3(-0.8f, 0, 2.1f), -90);
		car.lazerR = Part(player, "LazerR", new Vector3(0.8f, 0, 2.1f), 90);
		car.checkForActive1 = Part(player, "Body", Vector3.zero, 0);
		car.brakeLights = new[] { Part(player, "BrakeLightL", new Vector3(-0.7f, 0, -2), 180).AddComponent<Light>(), Part(player, "BrakeLightR", new Vector3(0.7f, 0, -2), 180).AddComponent<Light>() };
		car.brakeParticle = Prefab("BrakeParticle");
		car.brakeParticle.AddComponent<ParticleEmitter>();
		car.accelBut = TouchButton("Accelerator", new Rect(Screen.width - 200, 20, 160, 200));
		car.brakeBut = TouchButton("Brake", new Rect(Screen.width - 400, 20, 160, 200));
		car.backView = TouchButton("BackView", new Rect(Screen.width - 600, 20, 160, 120));
		for(int i = 1; i <= 7; i++) Bot(i);

		Make<Wheel>("SteeringWheel");
		Make<Health>("Health").explosionPrefab = Prefab("Explosion");
		new GameObject("Position").AddComponent<GUIText>().gameObject.AddComponent<Position>();
		Make<Buttons>("Buttons");
		Pause pause = Make<Pause>("Pause");
		for(int i = 1; i <= 12; i++) typeof(Pause).GetField("audio" + i).SetValue(pause, Sound("Sound" + i));
		pause.audioMusic = Sound("Music");
		VehicleCamera view = Make<VehicleCamera>("Main Camera");
		view.gameObject.AddComponent<Camera>();
		view.target = player.transform;
		view.cameraswitchView = new[] { Part(null, "FixedView", new Vector3(8, 4, 20), 0).transform, Part(player, "BackViewFixed", new Vector3(0, 2, 4), 180).transform,
			Part(player, "BackViewNear", new Vector3(0, 1.5f, 3), 180).transform, Part(player, "BackViewFar", new Vector3(0, 2.5f, 5), 180).transform };
	}

	/// <summary>
	/// What the engine would draw of the race in 3D, a line each: the player's car, the bots' wheels,
	/// the camera, how many of the pause menu's sounds play, and the objects the scripts cloned.
	/// </summary>
	static IEnumerable<string> Drawn3D()
	{
		VehicleControl car = player.GetComponent<VehicleControl>();
		List<WheelCollider> wheels = PlayerWheels();
		IEnumerable<WheelCollider> driven = wheels.Where((wheel, i) => car.wheelDrive == JWheelDrive.All || (i < 2) == (car.wheelDrive == JWheelDrive.Front));
		// The brake lights count as on past half the intensity of 8 that VehicleControl eases them to.
		yield return "car " + At(player) + " " + VehicleControl.speed.ToString("0") + " km/h gear " + car.currentGear + " rpm " + car.motorRPM.ToString("0")
			+ " steer " + wheels[0].steerAngle.ToString("0.#") + " torque " + string.Join("/", driven.Select(wheel => wheel.motorTorque.ToString("0.#")))
			+ " brake lights " + (car.brakeLights[0].intensity > 4 ? "on" : "off") + " pitch " + player.audio.pitch.ToString("0.##")
			+ " smoke " + Engine.objects.Count(go => go.name == "WheelParticle" && go.GetComponent<ParticleEmitter>().emit) + (car.checkForActive1.active ? "" : " exploded");
		for(int i = 1; i <= 7; i++)
		{
			BotControl bot = Find("Bot" + i).GetComponent<BotControl>();
			yield return bot.name + " steer " + bot.wheelFR.steerAngle.ToString("0.#") + " torque " + bot.wheelBR.motorTorque.ToString("0.#");
		}
		GameObject view = Find("Main Camera");
		yield return "camera " + At(view) + " field of view " + view.GetComponent<Camera>().fieldOfView.ToString("0.#");
		yield return "sounds playing " + Engine.objects.Count(go => (go.name.StartsWith("Sound") || go.name == "Music") && go.audio.isPlaying);
		foreach(GameObject clone in Engine.objects.FindAll(go => go.name.EndsWith("(Clone)"))) yield return "clone " + clone.name + " " + At(clone);
	}

	/// <summary>VehicleControl's wheel colliders: front right, front left, back right, back left.</summary>
	static List<WheelCollider> PlayerWheels() { return Engine.objects.FindAll(go => go.name == "WheelCollider").ConvertAll(go => go.GetComponent<WheelCollider>()); }

	static string At(GameObject go)
	{
		Vector3 p = go.transform.position;
		return "at (" + p.x.ToString("0.#") + ", " + p.y.ToString("0.#") + ", " + p.z.ToString("0.#") + ")";
	}

	/// <summary>Bot i on the grid, with BotAIi, its probes and BotControl on its wheels.</summary>
	static void Bot(int i)
	{
		GameObject bot = Car("Bot" + i, i == 1 ? "1" : "Bot", new Vector3(i % 2 == 1 ? -2.5f : 2.5f, 0, 40 - 5 * i));
		MonoBehaviour ai = (MonoBehaviour)bot.AddComponent(typeof(BotAI).Assembly.GetType("BotAI" + i));
		// Name, place and heading of each probe: fence probes ahead, car probes ahead, wrong-way
		// probes and side probes to the sides, back probes behind.
		object[] probes = { "lazerL", -0.8f, 2.1f, -30f, "lazerR", 0.8f, 2.1f, 30f, "lazerLB", -0.8f, 2.1f, -15f, "lazerRB", 0.8f, 2.1f, 15f,
			"lazerML", -0.5f, 0f, -90f, "lazerMR", 0.5f, 0f, 90f, "lazerSL", -1.1f, 0f, -90f, "lazerSR", 1.1f, 0f, 90f,
			"lazerBL", -0.8f, -2.1f, 180f, "lazerBR", 0.8f, -2.1f, 180f };
		for(int k = 0; k < probes.Length; k += 4)
		{
			Set(ai, (string)probes[k], Part(bot, (string)probes[k], new Vector3((float)probes[k + 1], 0, (float)probes[k + 2]), (float)probes[k + 3]));
		}
		Set(ai, "cube", Part(bot, "Cube", Vector3.zero, 0));
		Set(ai, "car", (LayerMask)(1 << CarLayer));
		Set(ai, "fence", (LayerMask)(1 << FenceLayer));
		BotControl control = bot.AddComponent<BotControl>();
		control.bot = i;
		GameObject[] wheels = Wheels(bot);
		control.wheelFR = wheels[0].AddComponent<WheelCollider>();
		control.wheelFL = wheels[1].AddComponent<WheelCollider>();
		control.wheelBR = wheels[2].AddComponent<WheelCollider>();
		control.wheelBL = wheels[3].AddComponent<WheelCollider>();
	}

	static void Set(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }

	/// <summary>A car body: a rigid body whose "Cube" part carries its 2 x 1.2 x 4 collider.</summary>
	static GameObject Car(string name, string tag, Vector3 position)
	{
		GameObject car = new GameObject(name) { tag = tag, layer = CarLayer };
		car.transform.position = position;
		car.AddComponent<Rigidbody>();
		return car;
	}

	/// <summary>A car's four wheels: front right, front left, back right, back left.</summary>
	static GameObject[] Wheels(GameObject car)
	{
		return new[] { Part(car, "WheelFR", new Vector3(0.8f, -0.3f, 1.3f), 0), Part(car, "WheelFL", new Vector3(-0.8f, -0.3f, 1.3f), 0),
			Part(car, "WheelBR", new Vector3(0.8f, -0.3f, -1.3f), 0), Part(car, "WheelBL", new Vector3(-0.8f, -0.3f, -1.3f), 0) };
	}

	/// <summary>A child of parent at a local place, turned by yaw degrees; the cube is the car's collider.</summary>
	static GameObject Part(GameObject parent, string name, Vector3 local, float yaw)
	{
		GameObject part = new GameObject(name) { layer = parent == null ? 0 : parent.layer };
		if(parent != null) part.transform.parent = parent.transform;
		part.transform.localPosition = local;
		part.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		if(name == "Cube")
		{
			part.transform.localScale = new Vector3(2, 1.2f, 4);
			part.AddComponent<Collider>();
		}
		return part;
	}

	static GameObject Box(string name, string tag, Vector3 position, Vector3 size, int layer)
	{
		GameObject box = new GameObject(name) { tag = tag, layer = layer };
		box.transform.position = position;
		box.transform.localScale = size;
		box.AddComponent<Collider>();
		return box;
	}

	/// <summary>An object kept out of the scene, as a prefab is, for the scripts to clone.</summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static Button TouchButton(string name, Rect inset)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<GUITexture>().pixelInset = inset;
		return go.AddComponent<Button>();
	}

	static GameObject Sound(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>().Play();
		return go;
	}
}

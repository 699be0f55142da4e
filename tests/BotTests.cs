/*
 * Tests the bot cars' driving logic by arranging the scene and then checking the public static
 * outputs of the BotAI1 to BotAI7 classes. Each test calls Race from the base class to set up a
 * race, then moves objects with Place and Drive. Since the physics stubs simulate nothing, trigger
 * and collision messages are sent by hand. Host.Frames then advances time, and the resulting
 * throttle, steering, torque, lap and finish values are asserted. When a test is parameterised by
 * bot number, it reads these outputs by reflection.
 */
using System;
using UnityEngine;
using Xunit;

public class BotTests : GameTest
{
	static GameObject Bot1() { return Host.Find("Bot1"); }

	/// <summary>
	/// Finds the class named "BotAI" plus the number in BotAI's assembly and returns one of its
	/// public static fields, boxed. If no such class exists, GetType gives null and the call
	/// throws.
	/// </summary>
	static object Output(int bot, string name) { return typeof(BotAI).Assembly.GetType("BotAI" + bot).GetField(name).GetValue(null); }

	/// <summary>
	/// Sets the world position on the ground plane, with y fixed at 0.
	/// </summary>
	static void Place(string name, float x, float z) { Host.Find(name).transform.position = new Vector3(x, 0, z); }

	static void Pass(GameObject bot, params string[] triggers)
	{
		// Stands in for the car driving through each named collider, in the given order.
		foreach(string name in triggers) bot.SendMessage("OnTriggerEnter", Host.Find(name).GetComponent<Collider>());
	}

	/// <summary>
	/// Converts km/h to metres per second along the car's heading; for example, 100 km/h becomes
	/// about 27.78.
	/// </summary>
	static void Drive(GameObject car, float kmh) { car.GetComponent<Rigidbody>().velocity = car.transform.forward * (kmh / 3.6f); }

	[Fact]
	public void TheBotTaggedOneStartsTheRace()
	{
		Race();
		Assert.True(Countdown.start);
		Assert.Equal(1f, BotAI1.accel);
	}

	[Theory]
	[InlineData(1, 50f, 96f)]
	[InlineData(2, 44f, 94f)]
	[InlineData(3, 44f, 100f)]
	[InlineData(4, 34f, 117f)]
	[InlineData(5, 52f, 102f)]
	[InlineData(6, 35f, 104f)]
	[InlineData(7, 48f, 98f)]
	public void TorqueAndTopSpeedGrowByLevelAndThrottleWaitsForTheStart(int bot, float torque, float maxSpeed)
	{
		Race(3);
		GameObject car = Host.Find("Bot" + bot);
		// The expected torque is the level torque times kTorque squared, checked to three decimal
		// places.
		Assert.Equal(torque * BotAI.kTorque * BotAI.kTorque, (float)Output(bot, "torque"), 3);
		float top = maxSpeed * BotAI.kMaxSpeed * BotAI.kMaxSpeed;
		// Half a km/h under the top speed the throttle stays at 1, and half a km/h over it drops
		// to 0, so top is the cut-off.
		Drive(car, top - 0.5f);
		Host.Frames(1);
		Assert.Equal(1f, Output(bot, "accel"));
		Drive(car, top + 0.5f);
		Host.Frames(1);
		Assert.Equal(0f, Output(bot, "accel"));
		Drive(car, 0);
		// With the car stopped, clearing the start flag must keep the throttle at 0.
		Countdown.start = false;
		Host.Frames(1);
		Assert.Equal(0f, Output(bot, "accel"));
	}

	[Fact]
	public void AFenceOnOneSideTurnsTheBotAwayAndBotControlTurnsItsFrontWheels()
	{
		Race();
		BotControl wheels = Bot1().GetComponent<BotControl>();
		Host.Find("FenceInside").SetActive(false);
		Host.Frames(2);
		// Bot 1 stands 2.7 from the left fence; its fence probes look 30 degrees aside, so 5.4 along the probe.
		float wheelAng = 1 - 0.99f * 5.4f / 40;
		// With 5.4 along the probe: 1 - 0.99 * 5.4 / 40 = 0.86635.
		Assert.Equal((1f, wheelAng), (BotAI1.steer, BotAI1.wheelAng), Close);
		// The front wheels turn 40 times the wheel factor, about 34.65 degrees.
		Assert.Equal(wheelAng * 40, wheels.wheelFR.steerAngle, 3);
		Assert.Equal(wheelAng * 40, wheels.wheelFL.steerAngle, 3);
		Assert.Equal(50f, wheels.wheelBR.motorTorque);

		// Searches Engine.objects directly, which also holds inactive objects, since SetActive
		// only sets a flag.
		Engine.objects.Find(go => go.name == "FenceInside").SetActive(true);
		Host.Find("FenceOutside").SetActive(false);
		Host.Frames(2);
		// The right probe meets the other fence 15.4 along it: 1 - 0.99 * 15.4 / 40 = 0.61885,
		// with the steering reversed.
		Assert.Equal((-1f, 1 - 0.99f * 15.4f / 40), (BotAI1.steer, BotAI1.wheelAng), Close);
		Assert.Equal(-(1 - 0.99f * 15.4f / 40) * 40, wheels.wheelFL.steerAngle, 3);
	}

	[Fact]
	public void FencesOnBothSidesWithinHalfOfEachOtherKeepTheBotStraight()
	{
		Race();
		Place("Bot1", 0.1f, 35);
		Host.Frames(1);
		Assert.Equal(0f, BotAI1.steer);
		Place("Bot1", 0.2f, 35);
		Host.Frames(1);
		// A shift of 0.1 to the right is enough to make the bot steer left at full lock.
		Assert.Equal(-1f, BotAI1.steer);
	}

	[Fact]
	public void ACarProbesHitCountsAtTwiceItsDistance()
	{
		Race();
		Host.Find("FenceInside").SetActive(false);
		Host.Find("FenceOutside").SetActive(false);
		// Bot 2's near face crosses bot 1's left car probe (15 degrees aside) 5 along it.
		Place("Bot2", -3.3f - 5 * (float)Math.Sin(15 * Math.PI / 180), 37.1f + 5 * (float)Math.Cos(15 * Math.PI / 180) + 2);
		Host.Frames(1);
		// The car is met 5 along the probe but counts as 10: 1 - 0.99 * 10 / 40 = 0.7525.
		Assert.Equal((1f, 1 - 0.99f * 10 / 40), (BotAI1.steer, BotAI1.wheelAng), Close);
	}

	[Fact]
	public void ACollisionReversesAtReducedTorqueUntilTheWayAheadClearsOrSomethingIsCloseBehind()
	{
		Race();
		Place("FenceOutside", -3.9f, 150);
		Bot1().SendMessage("OnCollisionEnter", new Collision(Host.Find("FenceOutside").transform));
		Host.Frames(1);
		Assert.Equal((-1f, -1f), (BotAI1.accel, BotAI1.steer));
		Bot1().SendMessage("OnCollisionEnter", new Collision(Host.Find("Fence").transform));
		Host.Frames(1);
		// A second collision reverses at 65 percent of the torque: 50 * 0.65 = 32.5.
		Assert.Equal((-1f, 50 * 0.65f, -1f), (BotAI1.accel, BotAI1.torque, BotAI1.steer));
		Host.Frames(5);
		Assert.Equal(-1f, BotAI1.accel);

		// Moving the fence out of the way ahead ends the reversing within two frames and restores
		// the full torque.
		Place("FenceOutside", -6.5f, 150);
		Host.Frames(2);
		Assert.Equal((1f, 50f), (BotAI1.accel, BotAI1.torque));

		Place("FenceOutside", -3.9f, 150);
		// Puts Bot3 at z 30.85, right behind bot 1, so the reversing lasts only one frame.
		Place("Bot3", -2.5f, 35 - 2.1f - 0.05f - 2);
		Bot1().SendMessage("OnCollisionEnter", new Collision(Host.Find("Bot2").transform));
		Host.Frames(1);
		Assert.Equal(-1f, BotAI1.accel);
		Host.Frames(1);
		Assert.Equal(1f, BotAI1.accel);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	public void EveryBotReversesFromTheInsideFenceSteeringAwayFromIt(int bot)
	{
		Race();
		// Ahead of the grid, so that no other car meets its probes; its right fence probe meets
		// the moved fence 1 along it.
		Place("Bot" + bot, 0, 60);
		Place("FenceInside", 1.8f, 150);
		Host.Find("Bot" + bot).SendMessage("OnCollisionEnter", new Collision(Host.Find("FenceInside").transform));
		Host.Frames(1);
		// Every bot must back off at full throttle with full right steering.
		Assert.Equal((-1f, 1f), ((float)Output(bot, "accel"), (float)Output(bot, "steer")));
	}

	[Fact]
	public void WrongWayProbesSlowTheBotAndTurnItUntilTheyClear()
	{
		Race();
		Drive(Bot1(), 70);
		Host.Frames(2);
		Assert.Equal(1f, BotAI1.accel);
		Bot1().transform.rotation = Quaternion.Euler(0, 180, 0);
		Drive(Bot1(), 70);
		Host.Frames(2);
		// Pointed backwards at speed, the bot cuts its throttle and turns.
		Assert.Equal((0f, 1f), (BotAI1.accel, BotAI1.steer));
		Bot1().transform.rotation = Quaternion.identity;
		Drive(Bot1(), 70);
		Host.Frames(3);
		Assert.Equal(1f, BotAI1.accel);
	}

	[Fact]
	public void BotLapsCountInOrderAndABotFinishingFirstPushesThePlayerBack()
	{
		Race();
		// This checkpoint order counts the first lap.
		Pass(Bot1(), "Cont2", "Cont1", "FinishCollider");
		Assert.Equal(1, BotAI1.round);
		for(int lap = 0; lap < 3; lap++) Pass(Bot1(), "Cont1", "Cont2", "FinishCollider");
		Assert.True(BotAI1.finish);
		// Bot 1 finishing first pushes the player's place back to 2.
		Assert.Equal(2, VehicleControl.position);
		Host.Frames(1);
		Assert.Equal(0f, BotAI1.accel);

		VehicleControl.finish = true;
		for(int lap = 0; lap < 3; lap++) Pass(Host.Find("Bot2"), "Cont1", "Cont2", "FinishCollider");
		Assert.True(BotAI2.finish);
		// Once the player has finished, another bot finishing leaves the player's place unchanged.
		Assert.Equal(2, VehicleControl.position);
	}

	static readonly Comparer Close = new Comparer();

	class Comparer : System.Collections.Generic.IEqualityComparer<(float, float)>
	{
		/// <summary>
		/// Both items must agree within 0.001.
		/// </summary>
		public bool Equals((float, float) a, (float, float) b) { return Math.Abs(a.Item1 - b.Item1) < 1e-3 && Math.Abs(a.Item2 - b.Item2) < 1e-3; }
		/// <summary>
		/// A constant hash makes every pair compare through Equals, because nearly equal floats
		/// would otherwise hash apart.
		/// </summary>
		public int GetHashCode((float, float) a) { return 0; }
	}
}

/*
 * Tests the player's car through the Host helpers. These hold the touch controls, drag the
 * steering wheel, set the speed, and fire triggers and collisions. The tests then read static
 * fields of VehicleControl, Wheel, Health and the camera after running frames. The settings that
 * select the car and its upgrades, such as Menu.car and the level and strength fields, are set
 * before Race so that the race is built with them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	static VehicleControl Car() { return Host.player.GetComponent<VehicleControl>(); }

	[Theory]
	[InlineData(0, 55)]
	[InlineData(1, 55 + 5)]
	public void AcceleratorDrivesTheFrontWheelsWithTheCarsPowerAndTheBoxShiftsUpOnRpm(int level, int power)
	{
		Menu.car = 2;
		// Level 0 is expected to use the base 55 and level 1 to use the stored upgraded power of
		// 60.
		MotorTexts.car2Lvl = level;
		MotorTexts.currentPower2 = 55 + 5;
		Race();
		Host.Hold("Accelerator");
		Host.Frames(100);
		Assert.Equal(1f, VehicleControl.accel);
		// Gear 1 (ratio 9) at idle, where the efficiency table gives 0.6.
		Assert.Equal(power * 9 * 0.6f, PlayerWheels()[0].motorTorque, 0);
		Assert.Equal(0f, PlayerWheels()[3].motorTorque);
		Assert.Equal(1, Car().currentGear);

		// Raising the rpm of wheels 0 and 1 must bring an up-shift within 10 frames.
		PlayerWheels()[0].rpm = PlayerWheels()[1].rpm = 1000;
		Host.Frames(10);
		Assert.Equal(2, Car().currentGear);
	}

	[Fact]
	public void BrakeLightsTheLampsAndBelow5KmhReversesAtTwoThirdsOfThePower()
	{
		Menu.car = 3;
		Race();
		Host.Speed(30);
		Host.Frames(50);
		// Without the brake, every brake lamp stays below 0.1.
		Assert.All(Car().brakeLights, light => Assert.True(light.intensity < 0.1f));

		Host.Hold("Brake");
		Host.Frames(50);
		Assert.True(VehicleControl.stopLight);
		Assert.All(Car().brakeLights, light => Assert.True(light.intensity > 7.9f));
		Assert.Equal(300f, PlayerWheels()[0].brakeTorque);
		Assert.Equal(1, Car().currentGear);

		Host.Speed(0);
		Host.Frames(100);
		Assert.Equal(0, Car().currentGear);
		// Two-thirds of 70 is about 46.67; times the reverse ratio of -10 and 0.6 this gives -280.
		Assert.Equal(70 / 1.5f * -10 * 0.6f, PlayerWheels()[0].motorTorque, 0);
	}

	[Fact]
	public void DraggingTheWheelSteersTheFrontWheelsAndLettingGoRecentresIt()
	{
		Race();
		Host.Steer(45);
		Assert.Equal(45f, Wheel.wheelAngle, 1);
		Host.Frames(1);
		// A 45-degree wheel gives -0.5, and the front wheel turns -0.5 * 40 = -20 degrees.
		Assert.Equal(-0.5f, VehicleControl.steer, 2);
		Assert.Equal(-20f, PlayerWheels()[0].steerAngle, 1);
		Assert.Equal(0f, PlayerWheels()[2].steerAngle);

		Host.Steer(100);
		// The wheel stops at 90 degrees.
		Assert.Equal(90f, Wheel.wheelAngle, 1);
		Host.Release();
		// On release the wheel turns back 180 * 0.02 = 3.6 degrees at once, to 86.4.
		Assert.Equal(90f - 180 * 0.02f, Wheel.wheelAngle, 1);
		Host.Frames(30);
		Assert.Equal(0f, Wheel.wheelAngle);
		Assert.Equal(0f, PlayerWheels()[0].steerAngle);

		Host.Hold("Brake");
		Host.Steer(-30);
		// Holding the brake does not block steering.
		Assert.Equal(-30f, Wheel.wheelAngle, 1);
	}

	[Fact]
	public void InputIsHeldOffBeforeTheStartAfterTheFinishAndWhileFailed()
	{
		Race();
		Countdown.start = false;
		Host.Hold("Accelerator");
		Assert.Equal(0f, VehicleControl.accel);
		Countdown.start = true;
		Host.Frames(1);
		Assert.Equal(1f, VehicleControl.accel);
		Fail.fail = true;
		Host.Frames(1);
		Assert.Equal(0f, VehicleControl.accel);
		Fail.fail = false;
		VehicleControl.finish = true;
		Host.Frames(1);
		Assert.Equal(0f, VehicleControl.accel);
	}

	[Fact]
	public void LapsCountOnlyInCheckpointOrderAndTheThirdFinishes()
	{
		Race();
		foreach(string name in new[] { "FinishCollider", "Cont2", "Cont1", "FinishCollider" }) Host.Trigger(name);
		Assert.Equal(1, VehicleControl.round);
		// A second FinishCollider in a row adds no lap.
		foreach(string name in new[] { "Cont1", "Cont2", "FinishCollider", "FinishCollider" }) Host.Trigger(name);
		Assert.Equal(2, VehicleControl.round);
		foreach(string name in new[] { "Cont1", "Cont2", "FinishCollider", "Cont1", "Cont2" }) Host.Trigger(name);
		// The lap is not finished until the final FinishCollider is passed.
		Assert.False(VehicleControl.finish);
		Host.Trigger("FinishCollider");
		Assert.True(VehicleControl.finish);
		Assert.Equal(3, VehicleControl.round);
	}

	[Fact]
	public void PositionShowsThePlaceAndATopThreeFinishInTheHighestRaceUnlocksTheNextOnce()
	{
		Race();
		Assert.Equal("", Text("Position"));
		VehicleControl.position = 3;
		VehicleControl.finish = true;
		Host.Frames(5);
		Assert.Equal("3-rd place", Text("Position"));
		Assert.Equal(2, Menu.access);
		// The unlock is also saved under the racingAccess key.
		Assert.Equal("racingAccess=2", Saved("racingAccess"));

		Race();
		VehicleControl.position = 4;
		VehicleControl.finish = true;
		Host.Frames(1);
		Assert.Equal("4-th place", Text("Position"));
		// A fourth place in a later race leaves the access at 2.
		Assert.Equal(2, Menu.access);
	}

	[Fact]
	public void FenceHitsAbove15KmhAndBotHitsCostHpBySpeedAndBodyStrength()
	{
		Race();
		Host.Speed(14);
		Host.Collide("Fence");
		// At 14 km/h a fence hit costs nothing, and at 100 km/h hitting FenceInside costs nothing
		// either.
		Assert.Equal(100f, Health.currentHP);
		Host.Speed(100);
		Host.Collide("FenceInside");
		Assert.Equal(100f, Health.currentHP);
		Host.Collide("Fence");
		// 100 / 80 * 0.15 * 0.25 * 100 = 4.6875, so the health falls to 95.3125.
		float afterFence = 100 - 100f / 80 * 0.15f * 0.25f * 100;
		Assert.Equal(afterFence, Health.currentHP, 3);
		Host.Collide("Bot3");
		// A car hit uses the speed in metres per second and no 0.25 factor: about 5.21 more.
		Assert.Equal(afterFence - 100f / 80 * 0.15f * (100 / 3.6f), Health.currentHP, 3);

		BodyTexts.car1Lvl = 1;
		BodyTexts.currentStrength1 = 92;
		Race();
		Host.Speed(100);
		Host.Collide("Fence");
		// A strength of 92 lowers the loss to about 4.08.
		Assert.Equal(100 - 100f / 92 * 0.15f * 0.25f * 100, Health.currentHP, 3);
	}

	[Fact]
	public void HealthBarColourBandsAndOneExplosionAtZeroThatStopsTheInput()
	{
		Race();
		// At 50 the bar is green, from 49.9 down to 20 it is yellow, and below 20 it is red.
		foreach((float hp, string bar) in new[] { (50f, "healthTexG"), (49.9f, "healthTexY"), (20f, "healthTexY"), (19.9f, "healthTexR") })
		{
			Health.currentHP = hp;
			Host.Frames(1);
			Assert.Equal(1, Drawn("picture", bar));
		}
		Health.currentHP = -5;
		// Negative health is clamped to 0, and ten frames still yield only one explosion clone.
		Host.Frames(10);
		Assert.True(Health.explosion && VehicleControl.explosion);
		Assert.Equal(0f, Health.currentHP);
		Assert.Single(Engine.objects, go => go.name == "Explosion(Clone)");
		Assert.Null(Host.Find("Body"));
		Host.Hold("Accelerator");
		Assert.False(VehicleControl.accelPressed);
	}

	[Fact]
	public void IgnoreColliderPairsItselfWithEveryCarUntilThePlayerExplodes()
	{
		Race();
		Collider own = Host.Find("IgnoreCollider").GetComponent<Collider>();
		Collider[] cars = { VehicleControl.ignored, BotAI1.ignored, BotAI2.ignored, BotAI3.ignored, BotAI4.ignored, BotAI5.ignored, BotAI6.ignored, BotAI7.ignored };
		Assert.Equal(8, cars.Distinct().Count(c => c != null));
		// Each pair is stored with the car first and the IgnoreCollider second.
		Assert.All(cars, car => Assert.Contains((car, own), Physics.ignoredPairs));

		Health.currentHP = 0;
		Host.Frames(1);
		// After clearing, only the pairs made again in the next frame remain: the bots' are remade
		// but the exploded player's is not.
		Physics.ignoredPairs.Clear();
		Host.Frames(1);
		Assert.DoesNotContain((VehicleControl.ignored, own), Physics.ignoredPairs);
		Assert.Contains((BotAI7.ignored, own), Physics.ignoredPairs);
	}

	[Fact]
	public void CameraChasesInViews0And1HoldsTheFixedView2AndTheBackViewWhileHeld()
	{
		Race();
		Transform camera = Host.Find("Main Camera").transform;
		Vector3 pivot = Host.player.transform.position + new Vector3(0, 1.7f, 0);
		// The race opens in the fixed view.
		Assert.Equal(Host.Find("FixedView").transform.position, camera.position);

		VehicleCamera.switchCam = 0;
		Host.Frames(1);
		Assert.Equal(7f, (camera.position - pivot).magnitude, 3);
		// In view 0 the camera sits behind the car, 7 from a point 1.7 above it.
		Assert.True(camera.position.z < pivot.z);
		VehicleCamera.switchCam = 1;
		Host.Frames(1);
		Assert.Equal(11f, (camera.position - Host.player.transform.position - new Vector3(0, 2.3f, 0)).magnitude, 3);
		Host.Hold("BackView");
		Assert.Equal(Host.Find("BackViewFar").transform.position, camera.position);

		foreach((float kmh, float fieldOfView) in new[] { (0f, 60f), (100f, 65f), (300f, 70f) })
		{
			Host.Speed(kmh);
			// 0 km/h gives 60 and 100 km/h gives 65, but 300 km/h gives 70 rather than the 75 that
			// slope would reach.
			Assert.Equal(fieldOfView, Host.Find("Main Camera").GetComponent<Camera>().fieldOfView, 3);
		}
	}
}

using UnityEngine;

/// <summary>
/// Sits on a bot car and hands its BotAI's outputs to the wheels. bot (1 to 7) picks which BotAI
/// class's statics it reads.
/// </summary>
public class BotControl : MonoBehaviour
{
	public int bot;
	public WheelCollider wheelFR, wheelFL, wheelBR, wheelBL;
	public float maxSteerAngle = 40.0f;
	
	void FixedUpdate()
	{
		float steer = 0, wheelAng = 0, accel = 0, torque = 0;
		if(bot == 1)
		{
			steer = BotAI1.steer; wheelAng = BotAI1.wheelAng; accel = BotAI1.accel; torque = BotAI1.torque;
		}
		if(bot == 2)
		{
			steer = BotAI2.steer; wheelAng = BotAI2.wheelAng; accel = BotAI2.accel; torque = BotAI2.torque;
		}
		if(bot == 3)
		{
			steer = BotAI3.steer; wheelAng = BotAI3.wheelAng; accel = BotAI3.accel; torque = BotAI3.torque;
		}
		if(bot == 4)
		{
			steer = BotAI4.steer; wheelAng = BotAI4.wheelAng; accel = BotAI4.accel; torque = BotAI4.torque;
		}
		if(bot == 5)
		{
			steer = BotAI5.steer; wheelAng = BotAI5.wheelAng; accel = BotAI5.accel; torque = BotAI5.torque;
		}
		if(bot == 6)
		{
			steer = BotAI6.steer; wheelAng = BotAI6.wheelAng; accel = BotAI6.accel; torque = BotAI6.torque;
		}
		if(bot == 7)
		{
			steer = BotAI7.steer; wheelAng = BotAI7.wheelAng; accel = BotAI7.accel; torque = BotAI7.torque;
		}
		// wheelAng is the share of the full turn, torque the wheel torque.
		wheelFR.steerAngle = steer * wheelAng * maxSteerAngle;
		wheelFL.steerAngle = steer * wheelAng * maxSteerAngle;
		wheelBR.motorTorque = accel * torque;
		wheelBL.motorTorque = accel * torque;
	}
}

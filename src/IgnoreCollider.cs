/*
 * Every physics step, tells the physics engine to skip collisions between this object's collider
 * and the ignored colliders of the player and seven bots.
 */
using UnityEngine;

public class IgnoreCollider : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void FixedUpdate()
	{
		// The player pair is no longer re-issued once Health.explosion is set.
		if (!Health.explosion)
		{
			Physics.IgnoreCollision(VehicleControl.ignored, collider);		
		}

		Physics.IgnoreCollision(BotAI1.ignored, collider);
		Physics.IgnoreCollision(BotAI2.ignored, collider);
		Physics.IgnoreCollision(BotAI3.ignored, collider);
		Physics.IgnoreCollision(BotAI4.ignored, collider);
		Physics.IgnoreCollision(BotAI5.ignored, collider);
		Physics.IgnoreCollision(BotAI6.ignored, collider);
		Physics.IgnoreCollision(BotAI7.ignored, collider);
	}

}

using UnityEngine;

/// <summary>
/// The race-running flag. The bot tagged "1" raises it in its Start; the player's car and the bots
/// hold their throttle until it is set.
/// </summary>
public class Countdown : MonoBehaviour
{
	public static bool start;
}

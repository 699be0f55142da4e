using UnityEngine;

/// <summary>
/// The failed-race flag; VehicleControl holds the car's input off while it is set.
/// </summary>
public class Fail : MonoBehaviour
{
	public static bool fail;
}

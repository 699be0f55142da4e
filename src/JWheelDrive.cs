/// <summary>
/// Which axle VehicleControl drives: the front wheels, the back wheels or all four.
/// </summary>
public enum JWheelDrive
{
	Front,
	Back,
	All
}

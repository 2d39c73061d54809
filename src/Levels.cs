using UnityEngine;

public partial class Levels
{
	/// <summary>
	/// Static fields, so one shared copy exists for all level code.
	/// </summary>
	public static float z;
	public static float tubeAngle;
	public static float gameSpeed;
}

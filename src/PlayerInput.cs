/// <summary>
/// Player input refers to the physical inputs to the device.
/// For now each computer only has one input, but it is nice to keep this abstract for mobile support and potenital
/// multiplayer support later on.
/// </summary>
public enum PlayerInput
{
	UP=0,
	DOWN,
	LEFT,
	RIGHT,
	SPECIAL,
	/// <summary>
	/// NONE is last and means no input.
	/// </summary>
	NONE
}

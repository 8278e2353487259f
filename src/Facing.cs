/// <summary>
/// Enumerates four facing values in the order DOWN, LEFT, RIGHT, UP, so DOWN is 0.
/// </summary>
public enum Facing {DOWN, LEFT, RIGHT, UP};

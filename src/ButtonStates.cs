/// <summary>
/// Press phases a hard-turn button reports; release is the zero default.
/// </summary>
public enum ButtonStates {
	isRelease = 0,
	isNewPress,
	isHeld,
	isDoublePress
}

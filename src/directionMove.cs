/// <summary>
/// Its single value, stop, is also the enum's default, zero.
/// </summary>
public enum directionMove
{
	stop
}

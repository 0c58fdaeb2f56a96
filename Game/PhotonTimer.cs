/// <summary>
/// Turn timer of online play: how long the turn has run, how long a turn lasts, and whether the
/// time is stopped or over.
/// </summary>
public static class PhotonTimer
{
	public static float turntime = 0.0f;
	public static float gameturnseconds = 15.0f;
	static bool TurnTimeOver = false;
	static bool TurnTimeStop = false;

	public static void SetTurnTimeOver(bool over)
	{ TurnTimeOver = over; }

	public static void SetTurnTimeStop(bool stop)
	{ TurnTimeStop = stop; }
	public static bool GetTurnTimeStop()
	{ return TurnTimeStop; }
}

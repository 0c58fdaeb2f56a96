/// <summary>
/// Return codes that a reply's ret node carries besides success (ret above 0).
/// </summary>
public class PReturn_Data
{
	public enum iType
	{
		// server/onoff: the server is down for maintenance
		Update = -6,
		// server/overlap: the account is logged in elsewhere
		LoginOverLap = -5,
	}
}

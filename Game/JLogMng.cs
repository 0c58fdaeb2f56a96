using UnityEngine;

/// <summary>
/// Debug log helper.
/// </summary>
public static class JLogMng
{
	public static void DebugLog(string sLog)
	{
		Debug.Log(sLog);
	}
}

// Stand-in for the Prime31 Facebook plug-in's FacebookManager: the plug-in's events, raised at once by the calls that cause them.
using System;

public class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<string> dialogFailedEvent;

	internal static void OnSessionOpened()
	{
		if (sessionOpenedEvent != null) sessionOpenedEvent();
	}

	internal static void OnLoginFailed(string error)
	{
		if (loginFailedEvent != null) loginFailedEvent(error);
	}

	internal static void OnDialogCompletedWithUrl(string url)
	{
		if (dialogCompletedWithUrlEvent != null) dialogCompletedWithUrlEvent(url);
	}

	internal static void OnDialogFailed(string error)
	{
		if (dialogFailedEvent != null) dialogFailedEvent(error);
	}
}

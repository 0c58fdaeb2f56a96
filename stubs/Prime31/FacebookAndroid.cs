// Stand-in for the Prime31 Facebook plug-in's FacebookAndroid: signs in the test identity given by the
// environment (FACEBOOK_TEST_ID, FACEBOOK_TEST_NAME, FACEBOOK_TEST_EMAIL, FACEBOOK_TEST_FRIENDS as
// comma-separated id:name pairs); never reaches a network.
using System;
using System.Collections.Generic;

public class FacebookAndroid
{
	// The signed-in identity; sessionId is null while signed out.
	internal static string sessionId;
	internal static string sessionName;
	internal static string sessionEmail;
	internal static List<KeyValuePair<string, string>> sessionFriends = new List<KeyValuePair<string, string>>();

	public static void init(bool printDebugLogs)
	{
	}

	// Opens a session for the test identity (sessionOpenedEvent), or raises loginFailedEvent when none is set.
	public static void login()
	{
		string id = Environment.GetEnvironmentVariable("FACEBOOK_TEST_ID");
		if (string.IsNullOrEmpty(id))
		{
			FacebookManager.OnLoginFailed("no test identity: FACEBOOK_TEST_ID is not set");
			return;
		}

		sessionId = id;
		sessionName = Environment.GetEnvironmentVariable("FACEBOOK_TEST_NAME") ?? "";
		sessionEmail = Environment.GetEnvironmentVariable("FACEBOOK_TEST_EMAIL") ?? "";
		sessionFriends = new List<KeyValuePair<string, string>>();
		string friends = Environment.GetEnvironmentVariable("FACEBOOK_TEST_FRIENDS") ?? "";
		foreach (string pair in friends.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
		{
			string[] parts = pair.Split(':', 2);
			sessionFriends.Add(new KeyValuePair<string, string>(parts[0], parts.Length > 1 ? parts[1] : ""));
		}
		FacebookManager.OnSessionOpened();
	}

	public static void logout()
	{
		sessionId = null;
		sessionName = null;
		sessionEmail = null;
		sessionFriends = new List<KeyValuePair<string, string>>();
	}

	public static bool isSessionValid()
	{
		return sessionId != null;
	}

	public static string getAccessToken()
	{
		return isSessionValid() ? "test-token-" + sessionId : string.Empty;
	}

	// The dialog completes at once while signed in (its URL carries the dialog name and the "to"
	// parameter) and fails otherwise.
	public static void showDialog(string dialogType, Dictionary<string, string> options)
	{
		if (!isSessionValid())
		{
			FacebookManager.OnDialogFailed("not logged in");
			return;
		}

		string url = "fbconnect://success?dialog=" + Uri.EscapeDataString(dialogType);
		string to;
		if (options != null && options.TryGetValue("to", out to)) url += "&to=" + Uri.EscapeDataString(to ?? "");
		FacebookManager.OnDialogCompletedWithUrl(url);
	}
}

// Stand-in for the Prime31 Facebook plug-in's Facebook: graph requests answered from the signed-in test
// identity of FacebookAndroid; a post is logged and answered as not available. Never reaches a network.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class Facebook
	{
		static Facebook m_Instance;
		public static Facebook instance { get { if (null == m_Instance) m_Instance = new Facebook(); return m_Instance; } }

		public void postImage(byte[] image, string message, Action<string, object> completionHandler)
		{
			UnityEngine.Debug.Log("Facebook: postImage of " + image.Length + " bytes, \"" + message + "\": not available");
			completionHandler("not available", null);
		}

		// "me" gives {id, name, email}; "me/friends" gives {"data": [{id, name, installed = true}, ...]}.
		public void graphRequest(string path, Action<string, object> completionHandler)
		{
			if (!FacebookAndroid.isSessionValid())
			{
				completionHandler("not logged in", null);
				return;
			}

			if (path == "me")
			{
				Dictionary<string, object> me = new Dictionary<string, object>();
				me["id"] = FacebookAndroid.sessionId;
				me["name"] = FacebookAndroid.sessionName;
				me["email"] = FacebookAndroid.sessionEmail;
				completionHandler(null, me);
			}
			else if (path == "me/friends")
			{
				List<object> data = new List<object>();
				foreach (KeyValuePair<string, string> friend in FacebookAndroid.sessionFriends)
				{
					Dictionary<string, object> f = new Dictionary<string, object>();
					f["id"] = friend.Key;
					f["name"] = friend.Value;
					f["installed"] = true;
					data.Add(f);
				}
				Dictionary<string, object> result = new Dictionary<string, object>();
				result["data"] = data;
				completionHandler(null, result);
			}
			else
			{
				completionHandler("unknown graph path: " + path, null);
			}
		}
	}
}

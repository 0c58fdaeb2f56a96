// Stand-in for the Unity engine's WWW: real HTTP through one shared HttpClient on a background task. The environment variable GAME_SERVER_URL (e.g. http://127.0.0.1:5123) replaces the scheme, host and port of every URL, so no request goes to the addresses the code names.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		const string ServerUrlVariable = "GAME_SERVER_URL";

		static readonly HttpClient s_Client = new HttpClient();
		static int s_PendingCount;
		static readonly ConcurrentQueue<WWW> s_Arrived = new ConcurrentQueue<WWW>();

		// Requests still in flight, or whose reply has not shown yet.
		public static int PendingCount { get { return Volatile.Read(ref s_PendingCount); } }

		volatile bool m_IsDone;
		string m_Error;
		byte[] m_Bytes;

		public WWW(string url) : this(url, null, null) { }

		// POST when postData is given, GET otherwise.
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			string server = Environment.GetEnvironmentVariable(ServerUrlVariable);
			if (string.IsNullOrEmpty(server))
			{
				m_Error = ServerUrlVariable + " is not set";
				m_IsDone = true;
				return;
			}

			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				m_Error = "malformed URL: " + url;
				m_IsDone = true;
				return;
			}

			HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, server.TrimEnd('/') + uri.PathAndQuery);
			if (postData != null)
				request.Content = new ByteArrayContent(postData);
			if (headers != null)
			{
				foreach (DictionaryEntry h in headers)
				{
					string name = h.Key.ToString();
					string value = h.Value.ToString();
					if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
						continue;
					if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
					{
						if (request.Content != null)
							request.Content.Headers.TryAddWithoutValidation(name, value);
						continue;
					}
					request.Headers.TryAddWithoutValidation(name, value);
				}
			}

			Interlocked.Increment(ref s_PendingCount);
			Task.Run(() => Send(request));
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await s_Client.SendAsync(request))
				{
					m_Bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
			finally
			{
				request.Dispose();
				s_Arrived.Enqueue(this);
			}
		}

		// As in Unity, a reply shows (isDone) between frames, not in the middle of one: the engine calls this as a frame starts.
		internal static void ShowArrived()
		{
			WWW www;
			while (s_Arrived.TryDequeue(out www))
			{
				www.m_IsDone = true;
				Interlocked.Decrement(ref s_PendingCount);
			}
		}

		public bool isDone { get { return m_IsDone; } }

		// Null on success.
		public string error { get { return m_IsDone ? m_Error : null; } }

		byte[] Body { get { return m_IsDone && m_Bytes != null ? m_Bytes : new byte[0]; } }

		public string text
		{
			get
			{
				using (StreamReader reader = new StreamReader(new MemoryStream(Body), Encoding.UTF8, true))
					return reader.ReadToEnd();
			}
		}

		// The body as an image; a blank texture if it is none.
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(8, 8);
				tex.LoadImage(Body);
				return tex;
			}
		}

		public void Dispose() { }
	}
}

// Stand-in for the game's web backend: `GameServer <port>` serves on 127.0.0.1:<port> until Ctrl-C, SIGTERM or the
// end of standard input (when standard input is /dev/null, as for a job started with & in a script, only the signals).
// Settings (environment): GAME_SERVER_VERSION (the current client version), GAME_SERVER_MAINTENANCE=1 (closed for
// maintenance), GAME_SERVER_WEEK (seconds from one weekly reset to the next); it publishes the lines of Notices.txt.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if (args.Length != 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: GameServer <port>");
				return 2;
			}

			Server server = new Server();
			server.Version = Environment.GetEnvironmentVariable("GAME_SERVER_VERSION") ?? server.Version;
			server.Maintenance = Environment.GetEnvironmentVariable("GAME_SERVER_MAINTENANCE") == "1";
			string week = Environment.GetEnvironmentVariable("GAME_SERVER_WEEK");
			if (week != null)
				server.Week = TimeSpan.FromSeconds(int.Parse(week));
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Notices.txt")))
			{
				if (line != "" && !line.StartsWith("#"))
					server.Published.Add(line.Split('\t'));
			}
			server.Start(port);
			Console.WriteLine("listening on 127.0.0.1:" + port);

			ManualResetEventSlim stop = new ManualResetEventSlim();
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
			using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => { context.Cancel = true; stop.Set(); }))
			{
				if (!StdinIsNull())
				{
					Thread reader = new Thread(() =>
					{
						while (Console.In.ReadLine() != null)
						{
						}
						stop.Set();
					});
					reader.IsBackground = true;
					reader.Start();
				}
				stop.Wait();
			}

			server.Stop();
			return 0;
		}

		static bool StdinIsNull()
		{
			try
			{
				return new FileInfo("/proc/self/fd/0").LinkTarget == "/dev/null";
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}

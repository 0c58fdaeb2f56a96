// The program's start: Unity is not to be had, so this does its part. It builds the boot objects,
// loads the first scene, runs frames and prints the log. Steps, in order:
//   until:SCENE   run frames until SCENE is loaded (at most 3000 frames)
//   frames:N      run N frames (waiting a moment at each while a web request is out)
//   click:SCRIPT  click the object that carries the script named SCRIPT as soon as one is live, as NGUI's UICamera would
//   type:NAME=TEXT  type TEXT into the input field of the live object named NAME
//   pointer:X,Y,down|up  move the mouse pointer to screen pixels X,Y (from the bottom left), hold or release its button, run a frame
//   drag:X1,Y1,X2,Y2[,N]  press at X1,Y1, move to X2,Y2 over N frames (default 10), release, run a frame
//   key:NAME      press and release the key NAME (Escape) and run a frame
//   show:TEXT     print the shown objects whose path (labels with their text, sprites with their name) holds TEXT
//   room:NAME,MAX,IN[,started]  join:NAME  seat:NAME,N  ready:NAME  turn:NAME[,ANGLE,POWER]
//                 another player's client acts (OtherPlayers.cs)
// With no steps it signs in and runs until 3_Lobby.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.RegisterAll();
		Scenes.Boot();
		if (args.Length == 0)
			args = new[] { "click:HFBLoginBtn", "until:3_Lobby" };
		foreach (string step in args)
		{
			int colon = step.IndexOf(':');
			string verb = colon < 0 ? step : step.Substring(0, colon);
			string value = colon < 0 ? string.Empty : step.Substring(colon + 1);
			switch (verb)
			{
				case "until":
					if (!Engine.RunUntil(() => Application.loadedLevelName == value))
					{
						Console.WriteLine("host: " + value + " was not reached; now in " + Application.loadedLevelName);
						return 1;
					}
					break;
				case "frames":
					int frames = int.Parse(value);
					Engine.RunUntil(() => --frames < 0, frames + 1);
					break;
				case "click":
					if (!Scenes.Click(value))
					{
						Console.WriteLine("host: no live object carries " + value);
						return 1;
					}
					Engine.RunFrames(1);
					break;
				case "type":
					int equals = value.IndexOf('=');
					GameObject field = GameObject.Find(value.Substring(0, equals));
					if (field == null || field.GetComponent<UIInput>() == null)
					{
						Console.WriteLine("host: no input field " + value.Substring(0, equals));
						return 1;
					}
					field.GetComponent<UIInput>().text = value.Substring(equals + 1);
					break;
				case "pointer":
					string[] at = value.Split(',');
					Engine.SetPointer(new Vector3(Number(at[0]), Number(at[1]), 0f), at[2] == "down");
					Engine.RunFrames(1);
					break;
				case "drag":
					string[] path = value.Split(',');
					int steps = path.Length > 4 ? int.Parse(path[4]) : 10;
					Vector3 from = new Vector3(Number(path[0]), Number(path[1]), 0f), to = new Vector3(Number(path[2]), Number(path[3]), 0f);
					for (int i = 0; i <= steps; i++)
					{
						Engine.SetPointer(Vector3.Lerp(from, to, (float)i / steps), true);
						Engine.RunFrames(1);
					}
					Engine.SetPointer(to, false);
					Engine.RunFrames(1);
					break;
				case "key":
					Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), value));
					Engine.RunFrames(1);
					break;
				case "show":
					foreach (GameObject shown in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
					{
						UIWidget widget = shown.GetComponent<UIWidget>();
						string line = shown.name;
						for (Transform up = shown.transform.parent; up != null && line.Length < 60; up = up.parent)
							line = up.name + "/" + line;
						line += widget is UILabel ? " = " + ((UILabel)widget).text : widget is UISprite ? " [" + ((UISprite)widget).spriteName + "]" : "";
						if (shown.active && (widget == null || widget.enabled) && line.Contains(value))
							Console.WriteLine("  " + line);
					}
					break;
				case "room":
				case "join":
				case "seat":
				case "ready":
				case "turn":
					if (!OtherPlayers.Step(verb, value))
					{
						Console.WriteLine("host: " + step + " can't be done; now in " + Application.loadedLevelName);
						return 1;
					}
					break;
				default:
					Console.WriteLine("host: unknown step " + step);
					return 2;
			}
		}
		Console.WriteLine("host: now in " + Application.loadedLevelName);
		return 0;
	}

	static float Number(string text)
	{
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}
}

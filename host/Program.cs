// The program's start: Unity is not to be had, so this does its part. It builds the boot objects,
// loads the first scene, runs frames and prints the log. Steps, in order:
//   until:SCENE   run frames until SCENE is loaded (at most 3000 frames)
//   frames:N      run N frames (waiting a moment at each while a web request is out)
//   click:SCRIPT  click the object that carries the script named SCRIPT (or is named so) as soon as one is live, as NGUI's UICamera would
//   type:NAME=TEXT  type TEXT into the input field of the live object named NAME
//   pointer:X,Y,down|up  move the mouse pointer to screen pixels X,Y (from the bottom left), hold or release its button, run a frame
//   drag:X1,Y1,X2,Y2[,N]  press at X1,Y1, move to X2,Y2 over N frames (default 10), release, run a frame
//   key:NAME      press and release the key NAME (Escape) and run a frame
//   press:NAME[,DX,DY],down|up  move the pointer onto the live object NAME where it shows on the screen (DX,DY pixels
//                 off it), hold or release its button, run a frame
//   pull:NAME,DX,DY[,N]  press on the live object NAME, move DX,DY pixels away over N frames (default 10), release
//   show:TEXT     print what the screen shows of each live object whose path contains TEXT: a label's text, a
//                 sprite's name and fill (or that it is hidden), a sound player's volume, else where the object is on the screen
//   wait:TEXT     run frames until a live object whose path contains TEXT shows (at most 3000 frames)
//   room:NAME,MAX,IN[,started]  join:NAME  seat:NAME,N  ready:NAME  start:NAME  turn:NAME[,ANGLE,POWER]
//                 another player's client acts (OtherPlayers.cs)
// With no steps it signs in and runs until 3_Lobby.
using System;
using System.Collections.Generic;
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
					Drag(new Vector3(Number(path[0]), Number(path[1]), 0f), new Vector3(Number(path[2]), Number(path[3]), 0f), path.Length > 4 ? int.Parse(path[4]) : 10);
					break;
				case "press":
				case "pull":
					string[] part = value.Split(',');
					GameObject shown = GameObject.Find(part[0]);
					if (shown == null)
					{
						Console.WriteLine("host: no live object " + part[0]);
						return 1;
					}
					Vector3 at0 = OnScreen(shown);
					if (verb == "press")
					{
						if (part.Length > 2)
							at0 += new Vector3(Number(part[1]), Number(part[2]), 0f);
						Engine.SetPointer(at0, part[part.Length - 1] == "down");
						Engine.RunFrames(1);
						break;
					}
					Drag(at0, at0 + new Vector3(Number(part[1]), Number(part[2]), 0f), part.Length > 3 ? int.Parse(part[3]) : 10);
					break;
				case "wait":
					if (!Engine.RunUntil(() => Shown(value).Count > 0))
					{
						Console.WriteLine("host: nothing named " + value + " showed; now in " + Application.loadedLevelName);
						return 1;
					}
					break;
				case "show":
					foreach (GameObject go in Shown(value))
					{
						string where = PathOf(go);
						UILabel label = go.GetComponent<UILabel>();
						UISprite sprite = go.GetComponent<UISprite>();
						AudioSource audio = go.GetComponent<AudioSource>();
						Console.WriteLine("host: " + where + (label != null ? " \"" + label.text + "\"" : audio != null ? " volume " + audio.volume.ToString("0.00")
							: sprite == null ? " at " + OnScreen(go)
							: sprite.enabled ? " " + (sprite.spriteName + " fill ").TrimStart() + sprite.fillAmount.ToString("0.00") : " hidden"));
					}
					break;
				case "key":
					Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), value));
					Engine.RunFrames(1);
					break;
				case "room":
				case "join":
				case "seat":
				case "ready":
				case "start":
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

	/// <summary>Presses at from, moves to to over steps frames and releases, a frame each.</summary>
	public static void Drag(Vector3 from, Vector3 to, int steps)
	{
		for (int i = 0; i <= steps; i++)
		{
			Engine.SetPointer(Vector3.Lerp(from, to, (float)i / steps), true);
			Engine.RunFrames(1);
		}
		Engine.SetPointer(to, false);
		Engine.RunFrames(1);
	}

	/// <summary>The live objects whose path contains the text.</summary>
	static List<GameObject> Shown(string text)
	{
		List<GameObject> shown = new List<GameObject>();
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (((Transform)o).gameObject.active && PathOf(((Transform)o).gameObject).Contains(text))
				shown.Add(((Transform)o).gameObject);
		return shown;
	}

	static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			path = t.name + "/" + path;
		return path;
	}

	/// <summary>Where the object shows on the screen: through the camera it hangs under (the UI's), else the main one.</summary>
	public static Vector3 OnScreen(GameObject go)
	{
		Camera camera = Camera.main;
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.GetComponent<Camera>() != null)
				camera = t.GetComponent<Camera>();
		Vector3 at = camera.WorldToScreenPoint(go.transform.position);
		return new Vector3(at.x, at.y, 0f);
	}

	static float Number(string text)
	{
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}
}

// Stand-in for Photon PUN's RoomInfo: a room as the lobby lists it. In this one-process stand-in the listed object is the room itself.
using System.Collections;
using System.Collections.Generic;

public class RoomInfo
{
	protected string nameField;
	protected int maxPlayersField;
	protected bool openField = true;
	internal bool visibleField = true;
	internal List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal int nextActorID = 1;
	public Hashtable customProperties = new Hashtable();

	public string name
	{
		get { return nameField; }
	}

	public int maxPlayers
	{
		get { return maxPlayersField; }
	}

	public bool open
	{
		get { return openField; }
	}

	public int playerCount
	{
		get { return players.Count; }
	}
}

// Stand-in for Photon PUN's PhotonPlayer: a player of the room (in this one-client process, the local player), with its custom properties.
using System.Collections;

public class PhotonPlayer
{
	int actorID;
	public string name;
	public Hashtable customProperties = new Hashtable();

	internal PhotonPlayer(int actorID, string name)
	{
		this.actorID = actorID;
		this.name = name;
	}

	public int ID
	{
		get { return actorID; }
	}

	internal void ChangeLocalID(int newID)
	{
		actorID = newID;
	}

	/// <summary>
	/// Merges the given keys into customProperties. Callers pass customProperties itself too, so the keys are copied before writing.
	/// </summary>
	public void SetCustomProperties(Hashtable propertiesToSet)
	{
		foreach (object key in new ArrayList(propertiesToSet.Keys))
			customProperties[key] = propertiesToSet[key];
	}

	public static PhotonPlayer Find(int ID)
	{
		foreach (PhotonPlayer player in PhotonNetwork.playerList)
		{
			if (player.ID == ID)
				return player;
		}
		return null;
	}

	/// <summary>
	/// The player's name: RPC methods find the sender's character object by it (GameObject.Find(info.sender.ToString())).
	/// </summary>
	public override string ToString()
	{
		return name;
	}
}

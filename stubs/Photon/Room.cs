// Stand-in for Photon PUN's Room (as locally modified for this game): the room the client is in, held by the in-process room service.
using System.Collections;
using GameCommon;
using UnityEngine;

public class Room : RoomInfo
{
	internal Room(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties)
	{
		nameField = roomName;
		visibleField = isVisible;
		openField = isOpen;
		maxPlayersField = maxPlayers;
		if (customRoomProperties != null)
			SetCustomProperties(customRoomProperties);
	}

	public new int maxPlayers
	{
		get { return maxPlayersField; }
		set { maxPlayersField = value; }
	}

	public new bool open
	{
		get { return openField; }
		set { openField = value; }
	}

	/// <summary>
	/// Merges the given keys into customProperties. Callers pass customProperties itself too, so the keys are copied before writing.
	/// </summary>
	public void SetCustomProperties(Hashtable propertiesToSet)
	{
		foreach (object key in new ArrayList(propertiesToSet.Keys))
			customProperties[key] = propertiesToSet[key];
	}

	/// <summary>
	/// Custom server operation PGameOperationCode.GameStart (11). The server answers every player of the room with
	/// PGameNetworkingMessage.OnGameStart, sent to every object on the next frame.
	/// </summary>
	public void GameStart()
	{
		PhotonNetwork.networkingPeer.Enqueue(delegate { PhotonNetwork.networkingPeer.SendMonoMessage(PGameNetworkingMessage.OnGameStart.ToString()); });
	}

	/// <summary>
	/// Custom server operation PGameOperationCode.GameTurn (13). The server starts the turn's clock again and answers every player
	/// of the room with PGameNetworkingMessage.OnGameTurn, sent to every object on the next frame; from then on the client's
	/// PhotonTimer runs with that clock (PhotonHandler), its turntime counting the turn's seconds.
	/// </summary>
	public void GameTurn()
	{
		PhotonNetwork.networkingPeer.Enqueue(delegate
		{
			turnStart = Time.time;
			PhotonTimer.turntime = 0f;
			PhotonTimer.SetTurnTimeStop(false);
			PhotonNetwork.networkingPeer.SendMonoMessage(PGameNetworkingMessage.OnGameTurn.ToString());
		});
	}

	/// <summary>When the turn's clock started (Time.time); below 0 before the first GameTurn.</summary>
	internal float turnStart = -1f;
}

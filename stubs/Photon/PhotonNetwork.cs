// Stand-in for Photon PUN's PhotonNetwork: one client against the in-process room service of NetworkingPeer. Callbacks arrive on the next frame by SendMessage to every object, as PUN sends them.
// The other players' clients are not in this process: the room service holds their players, and what those clients send is
// given to it by whoever plays them (the host's steps, tests) through the members marked "Not in PUN".
using System;
using System.Collections;
using UnityEngine;

public static class PhotonNetwork
{
	public static NetworkingPeer networkingPeer = new NetworkingPeer();

	/// <summary>
	/// Not in PUN: forgets the connection, the rooms of the room service and the view IDs, for tests (Engine.Reset has no hook for it).
	/// </summary>
	public static void Reset()
	{
		networkingPeer = new NetworkingPeer();
		OtherClientRPC = null;
	}

	/// <summary>
	/// Not in PUN: each RPC that reaches another player's client (All, Others, MasterClient or that player) is handed to this on
	/// the next frame, with that player, for whoever plays that client.
	/// </summary>
	public static Action<PhotonPlayer, string, object[]> OtherClientRPC;

	/// <summary>
	/// Not in PUN: another client's player enters a room (the one this client is in when none is given), with its custom properties.
	/// </summary>
	public static PhotonPlayer OtherPlayerJoins(string name, Hashtable properties, Room joined = null)
	{
		joined = joined ?? room;
		PhotonPlayer other = new PhotonPlayer(joined.nextActorID++, name);
		other.SetCustomProperties(properties);
		joined.players.Add(other);
		return other;
	}

	/// <summary>
	/// Not in PUN: another client has made a room, listed in the lobby when visible; its players enter it by OtherPlayerJoins.
	/// </summary>
	public static Room OtherPlayerCreatesRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties)
	{
		Room created = new Room(roomName, isVisible, isOpen, maxPlayers, customRoomProperties);
		networkingPeer.mGameList[roomName] = created;
		return created;
	}

	public static bool connected
	{
		get { return networkingPeer.connected; }
	}

	public static PhotonPlayer player
	{
		get { return networkingPeer.mLocalActor; }
	}

	public static Room room
	{
		get { return networkingPeer.mCurrentGame; }
	}

	public static PhotonPlayer[] playerList
	{
		get
		{
			if (room == null)
				return new PhotonPlayer[0];
			return room.players.ToArray();
		}
	}

	/// <summary>The player of the room with the lowest ID, as Photon picks it.</summary>
	public static PhotonPlayer masterClient
	{
		get
		{
			PhotonPlayer master = null;
			foreach (PhotonPlayer p in playerList)
			{
				if (master == null || p.ID < master.ID)
					master = p;
			}
			return master;
		}
	}

	public static bool isMasterClient
	{
		get { return masterClient == player; }
	}

	public static void ConnectUsingSettings(string gameVersion)
	{
		networkingPeer.connected = true;
		networkingPeer.Enqueue(delegate
		{
			networkingPeer.SendMonoMessage("OnConnectedToPhoton");
			networkingPeer.SendMonoMessage("OnJoinedLobby");
		});
	}

	public static void Disconnect()
	{
		networkingPeer.connected = false;
		networkingPeer.LeftRoomCleanup();
		networkingPeer.Enqueue(delegate { networkingPeer.SendMonoMessage("OnDisconnectedFromPhoton"); });
	}

	public static RoomInfo[] GetRoomList()
	{
		return networkingPeer.mGameListCopy;
	}

	/// <summary>
	/// The room and its properties are taken at the call, as PUN sends them; the service answers on the next frame.
	/// </summary>
	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby)
	{
		Room created = new Room(roomName, isVisible, isOpen, maxPlayers, customRoomProperties);
		networkingPeer.Enqueue(delegate
		{
			if (networkingPeer.mGameList.ContainsKey(roomName))
			{
				networkingPeer.SendMonoMessage("OnPhotonCreateRoomFailed");
				return;
			}
			networkingPeer.mGameList[roomName] = created;
			networkingPeer.JoinGame(created);
			networkingPeer.SendMonoMessage("OnCreatedRoom");
			networkingPeer.SendMonoMessage("OnJoinedRoom");
		});
	}

	public static void JoinRoom(string roomName)
	{
		networkingPeer.Enqueue(delegate
		{
			Room joined;
			if (!networkingPeer.mGameList.TryGetValue(roomName, out joined) || !joined.open || joined.playerCount >= joined.maxPlayers)
			{
				networkingPeer.SendMonoMessage("OnPhotonJoinRoomFailed");
				return;
			}
			networkingPeer.JoinGame(joined);
			networkingPeer.SendMonoMessage("OnJoinedRoom");
		});
	}

	public static void LeaveRoom()
	{
		networkingPeer.Enqueue(delegate
		{
			networkingPeer.LeftRoomCleanup();
			networkingPeer.SendMonoMessage("OnLeftRoom");
		});
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		return OtherPlayerInstantiates(player, prefabName, position, rotation);
	}

	/// <summary>
	/// Loads the prefab, gives its PhotonView (added when the prefab has none) a new view ID owned by the player and clones it,
	/// so the clone's scripts read the ID in their Awake. Not in PUN for another player: what that player's PhotonNetwork.Instantiate
	/// makes on this client.
	/// </summary>
	public static GameObject OtherPlayerInstantiates(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = (GameObject)Resources.Load(prefabName);
		PhotonView prefabView = prefab.GetComponent<PhotonView>();
		if (prefabView == null)
			prefabView = prefab.AddComponent<PhotonView>();
		prefabView.viewID = networkingPeer.AllocateViewID(owner.ID);
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
		prefabView.viewID = 0;
		return go;
	}

	public static void Destroy(GameObject go)
	{
		networkingPeer.allocatedViewIDs.Remove(go.GetComponent<PhotonView>().viewID);
		UnityEngine.Object.Destroy(go);
	}

	public static void UnAllocateViewID(int viewID)
	{
		networkingPeer.allocatedViewIDs.Remove(viewID);
	}
}

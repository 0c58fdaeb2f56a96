// Stand-in for Photon PUN's NetworkingPeer: the client's connection state and, in this one-process stand-in, the Photon room service it talks to.
using System;
using System.Collections.Generic;
using UnityEngine;

public class NetworkingPeer
{
	internal bool connected;
	internal PhotonPlayer mLocalActor = new PhotonPlayer(-1, "");
	internal Room mCurrentGame;
	/// <summary>The room service's rooms by name.</summary>
	internal Dictionary<string, Room> mGameList = new Dictionary<string, Room>();
	internal HashSet<int> allocatedViewIDs = new HashSet<int>();
	int lastUsedViewSubId;
	List<Action> incoming = new List<Action>();
	PhotonHandler handler;

	/// <summary>The rooms the lobby lists: the visible ones.</summary>
	public RoomInfo[] mGameListCopy
	{
		get
		{
			List<RoomInfo> list = new List<RoomInfo>();
			foreach (Room room in mGameList.Values)
			{
				if (room.visibleField)
					list.Add(room);
			}
			return list.ToArray();
		}
	}

	/// <summary>
	/// Queues an answer of the room service; the PhotonHandler delivers it on the next frame.
	/// </summary>
	internal void Enqueue(Action answer)
	{
		if (handler == null)
		{
			GameObject go = new GameObject("PhotonMono");
			UnityEngine.Object.DontDestroyOnLoad(go);
			handler = go.AddComponent<PhotonHandler>();
		}
		incoming.Add(answer);
	}

	/// <summary>The RPC as the other player's client gets it, on the next frame (see PhotonNetwork.OtherClientRPC).</summary>
	internal void SendToOtherClient(PhotonPlayer target, string methodName, object[] parameters)
	{
		if (PhotonNetwork.OtherClientRPC != null)
			Enqueue(delegate { PhotonNetwork.OtherClientRPC(target, methodName, parameters); });
	}

	internal void DispatchIncomingCommands()
	{
		List<Action> answers = incoming;
		incoming = new List<Action>();
		foreach (Action answer in answers)
			answer();
	}

	/// <summary>
	/// Sends a callback by name to every object that carries a MonoBehaviour, as PUN does.
	/// </summary>
	internal void SendMonoMessage(string methodName)
	{
		HashSet<GameObject> objectsToCall = new HashSet<GameObject>();
		foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
			objectsToCall.Add(mb.gameObject);
		foreach (GameObject go in objectsToCall)
			go.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
	}

	internal void JoinGame(Room room)
	{
		mLocalActor.ChangeLocalID(room.nextActorID++);
		room.players.Add(mLocalActor);
		mCurrentGame = room;
	}

	internal void LeftRoomCleanup()
	{
		if (mCurrentGame == null)
			return;
		mCurrentGame.players.Remove(mLocalActor);
		if (mCurrentGame.players.Count == 0)
			mGameList.Remove(mCurrentGame.name);
		mCurrentGame = null;
		mLocalActor.ChangeLocalID(-1);
	}

	/// <summary>
	/// A view ID is the owner's player ID times 1000 plus a counter (JSetPhotonView reads the owner back by dividing).
	/// </summary>
	internal int AllocateViewID(int ownerId)
	{
		int viewID;
		do
		{
			lastUsedViewSubId = lastUsedViewSubId % 999 + 1;
			viewID = ownerId * 1000 + lastUsedViewSubId;
		}
		while (allocatedViewIDs.Contains(viewID));
		allocatedViewIDs.Add(viewID);
		return viewID;
	}
}

// Stand-in for Photon PUN's PhotonHandler: the hidden object whose Update hands the client the room service's answers each frame, and the room's turn clock.
using UnityEngine;

public class PhotonHandler : MonoBehaviour
{
	void Update()
	{
		PhotonNetwork.networkingPeer.DispatchIncomingCommands();
		Room room = PhotonNetwork.room;
		if (room != null && room.turnStart >= 0f)
			PhotonTimer.turntime = Time.time - room.turnStart;
	}
}

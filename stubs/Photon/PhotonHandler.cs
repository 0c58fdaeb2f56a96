// Stand-in for Photon PUN's PhotonHandler: the hidden object whose Update hands the client the room service's answers each frame.
using UnityEngine;

public class PhotonHandler : MonoBehaviour
{
	void Update()
	{
		PhotonNetwork.networkingPeer.DispatchIncomingCommands();
	}
}

// Stand-in for Photon PUN's PhotonMessageInfo: the extra last argument of an RPC method, naming its sender.
public class PhotonMessageInfo
{
	public PhotonPlayer sender;

	internal PhotonMessageInfo(PhotonPlayer sender)
	{
		this.sender = sender;
	}
}

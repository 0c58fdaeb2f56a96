// Stand-in for Photon PUN's PhotonView: a networked object's ID and its RPC calls, delivered to the [RPC] methods of this process's views.
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	public int viewID;

	/// <summary>
	/// The owner is the player whose ID is viewID / 1000; a scene view (owner 0) belongs to the master client.
	/// </summary>
	public bool isMine
	{
		get
		{
			int ownerId = viewID / 1000;
			return ownerId == PhotonNetwork.player.ID || (ownerId == 0 && PhotonNetwork.isMasterClient);
		}
	}

	/// <summary>
	/// All and AllBuffered run the method here at once, MasterClient does when this client is master; the other players' clients
	/// that the target takes in get it through PhotonNetwork.OtherClientRPC.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.All || target == PhotonTargets.AllBuffered || (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient))
			ExecuteRPC(methodName, parameters, PhotonNetwork.player);
		foreach (PhotonPlayer other in PhotonNetwork.playerList)
		{
			if (other != PhotonNetwork.player && (target != PhotonTargets.MasterClient || other == PhotonNetwork.masterClient))
				PhotonNetwork.networkingPeer.SendToOtherClient(other, methodName, parameters);
		}
	}

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (targetPlayer == PhotonNetwork.player)
			ExecuteRPC(methodName, parameters, PhotonNetwork.player);
		else
			PhotonNetwork.networkingPeer.SendToOtherClient(targetPlayer, methodName, parameters);
	}

	/// <summary>
	/// Not in PUN: an RPC that another player's client sends to All or Others on its copy of this view, run here as it arrives.
	/// </summary>
	public void OtherPlayerRPC(PhotonPlayer sender, string methodName, params object[] parameters)
	{
		ExecuteRPC(methodName, parameters, sender);
	}

	/// <summary>
	/// Calls the [RPC] methods named methodName whose parameters take the arguments, on every component of every view with this viewID;
	/// a method that declares a last PhotonMessageInfo parameter gets one naming the sender.
	/// </summary>
	void ExecuteRPC(string methodName, object[] parameters, PhotonPlayer sender)
	{
		object[] withInfo = new object[parameters.Length + 1];
		parameters.CopyTo(withInfo, 0);
		withInfo[parameters.Length] = new PhotonMessageInfo(sender);

		int calls = 0;
		foreach (PhotonView view in FindObjectsOfType(typeof(PhotonView)))
		{
			if (view.viewID != viewID)
				continue;
			foreach (MonoBehaviour mb in view.GetComponents<MonoBehaviour>())
			{
				foreach (MethodInfo method in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (method.Name != methodName || !method.IsDefined(typeof(RPC), true))
						continue;
					ParameterInfo[] ps = method.GetParameters();
					object[] args = ps.Length == withInfo.Length ? withInfo : parameters;
					if (!ArgumentsFit(ps, args))
						continue;
					method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
					calls++;
				}
			}
		}
		if (calls == 0)
			Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" that takes " + parameters.Length + " argument(s).");
	}

	static bool ArgumentsFit(ParameterInfo[] ps, object[] args)
	{
		if (ps.Length != args.Length)
			return false;
		for (int i = 0; i < ps.Length; i++)
		{
			if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i]))
				return false;
		}
		return true;
	}
}

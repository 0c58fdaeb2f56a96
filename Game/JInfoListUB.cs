/*
 * Binds each team player from TurnManager to the info panel at the same index and renames it for
 * the arrow lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class JInfoListUB : MonoBehaviour {

	public List<JInfoUB> User;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void UpdateInfoList()
	{
		// User needs at least as many entries as AllTeamPlayer, since both are indexed by the same
		// i.
		for(int i=0; i<TurnManager.I.AllTeamPlayer.Count; i++)
		{
			User[i].player = TurnManager.I.AllTeamPlayer[i];
			// The "Info" suffix is what JInfoArrowUB matches against.
			User[i].name = User[i].player.name + "Info";
			User[i].UpdateInfo();
		}
	}

	private static JInfoListUB m_Instance = null;
		public static JInfoListUB I
		{
			get
			{
				if( null == m_Instance )
				{
					m_Instance = FindObjectOfType(typeof(JInfoListUB)) as JInfoListUB;
					if( null == m_Instance )
					{
					}
				}
				return m_Instance;
			}
		}
}

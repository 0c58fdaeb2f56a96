using UnityEngine;

/// <summary>
/// The special-shot button: each hit the local player takes charges it (AddSpecial); once full, a
/// click on the player's own turn makes the next shot special and empties it.
/// </summary>
public class Special2Btn : MonoBehaviour
{
	public int nMaxSpecial = 3;		// hits needed for one special shot
	public int nSpecial;

	static Special2Btn m_Instance;
	public static Special2Btn I
	{
		get
		{
			if (null == m_Instance)
				m_Instance = FindObjectOfType(typeof(Special2Btn)) as Special2Btn;
			return m_Instance;
		}
	}

	public void AddSpecial()
	{
		if (nSpecial < nMaxSpecial)
			nSpecial++;
	}

	void OnClick()
	{
		if (nSpecial < nMaxSpecial || TurnManager.I.GetNowTurn() != FindMyObject.I.MeObject)
			return;

		nSpecial = 0;
		ServerFunction.I.SpecialClick(true, FindMyObject.I.MeObject.name);
	}
}

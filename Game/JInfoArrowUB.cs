/*
 * Moves the turn indicator arrow toward the info panel of whoever's turn it is, but only while
 * TurnManager reports an update turn. A lazily found singleton gives access to it.
 */
using UnityEngine;

public class JInfoArrowUB : MonoBehaviour {

	public float spd = 5;

	public Vector3	CurPos;
	public Transform Target;
	public Vector3	TargetListPos;
	

	// Use this for initialization
	void Start () {
		Target = null;
		TargetListPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(TurnManager.I.GetUpdateTurn())
		{
			CheckTarget();
			CurPos = transform.position;
			// Eases toward the target: with spd 5 and a 0.02 s frame, the arrow covers 10% of the
			// remaining gap.
			CurPos = Vector3.Lerp(CurPos, TargetListPos, spd * Time.deltaTime);
			transform.position = CurPos;
		}

	}
	void CheckTarget()
	{
		if(TurnManager.I.GetNowTurn() != Target)
		{
			Target = TurnManager.I.GetNowTurn().transform;
			for(int i=0;i<JInfoListUB.I.User.Count;i++)
			{
				// Panels are matched by player name plus "Info", the naming that
				// JInfoListUB.UpdateInfoList gives them.
				if(Target.name + "Info" == JInfoListUB.I.User[i].name)
				{
					TargetListPos = JInfoListUB.I.User[i].ArrowOffset.transform.position;
				}
			}
		}
	}

	private static JInfoArrowUB m_Instance = null;
		/// <summary>
		/// Searched for in the scene on first access; returns null if no instance exists.
		/// </summary>
		public static JInfoArrowUB I
		{
			get
			{
				if( null == m_Instance )
				{
					m_Instance = FindObjectOfType(typeof(JInfoArrowUB)) as JInfoArrowUB;
					if( null == m_Instance )
					{
					}
				}
				return m_Instance;
			}
		}
}

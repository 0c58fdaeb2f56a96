/*
 * Scene-wide singleton holding the local player's object and, once SetObejct runs, its cached
 * UserInfo and CMotionMng.
 */
using UnityEngine;

public class FindMyObject : MonoBehaviour {
	
	public GameObject MeObject;
	public bool Sudden;

	public UserInfo UInfo;
	public CMotionMng MotionMng;

	private static FindMyObject m_Instance = null;
	
	public static FindMyObject I
	{
		get
		{
			if(null == m_Instance)
			{
				// Found on first access and cached; while none exists, every access searches
				// again.
				m_Instance = (FindMyObject)FindObjectOfType(typeof(FindMyObject));
			}
			return m_Instance;
		}
	}
	
	// Use this for initialization
	void Start () {
		Sudden = false;
	}


	public void SetObejct(GameObject obj) {
		MeObject = obj;
		UInfo = MeObject.GetComponent<UserInfo>();
		MotionMng = MeObject.GetComponentInChildren<CMotionMng>();

	}


}

using UnityEngine;

public class HPhotonMng : MonoBehaviour {

    //싱글턴 패턴.
    private static HPhotonMng m_Instance = null;
    public static HPhotonMng I
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(HPhotonMng)) as HPhotonMng;
                if (null == m_Instance)
                    Debug.Log("HPhotonMng Fail to get Manager Instance");
            }
            return m_Instance;
        }
    }

	void Start () {
        DontDestroyOnLoad(this);
	}
	
	void Update () {
	
	}
}

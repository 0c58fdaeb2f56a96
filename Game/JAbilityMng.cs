/*
 * Holds six serializable groups of three float tuning values (attack, defence, range, stamina,
 * speed, jump), filled in the inspector. Other code reaches the scene instance through the static
 * accessor I.
 */
using UnityEngine;

public class JAbilityMng : MonoBehaviour
{
    private static JAbilityMng m_Instance = null;
    public static JAbilityMng I
    {
        get
        {
            // On first access the scene is searched and the result cached; if no instance exists
            // it logs and returns null, and the search runs again on the next access.
            if (null == m_Instance)
            {
                m_Instance = FindObjectOfType(typeof(JAbilityMng)) as JAbilityMng;
                if (null == m_Instance)
                {
                    JLogMng.DebugLog("JAbilityMng Is Null");
                }
            }

            return m_Instance;
        }
    }

    [System.Serializable]
    public class AbliltyValue
    {
        public float ReducedValue;
        public float DividedValue;
        public float CorrectionValue;
    }

    public AbliltyValue Attack;
    public AbliltyValue Defence;
    public AbliltyValue Range;
    public AbliltyValue Stamina;
    public AbliltyValue Speed;
    public AbliltyValue Jump;


	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}

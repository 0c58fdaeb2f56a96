/*
 * Holds per-difficulty error settings in AI, indexed by E_J_AI, and turns an aim power or angle
 * into a randomly offset one. The scene instance is found lazily through I.
 */
using UnityEngine;

[System.Serializable]
public class CAIMode
{
	
	public E_J_AI AIMode = E_J_AI.E_J_AI_MAX; 
	
	public int ErrorRange_Power;
	
	public int ErrorRange_Angle;
	
	public bool ItemUse = true;
	
	public int ErrorRange_ItemUse = 6;
}
public class CJAIMng : MonoBehaviour
{

	public CAIMode[] AI = new CAIMode[3];
	
	private static CJAIMng m_Instance = null;

	public static CJAIMng I
	{
		get
		{
			if (null == m_Instance)
			{	
				m_Instance = FindObjectOfType(typeof(CJAIMng)) as CJAIMng;
				
				if(null == m_Instance)
				{
					return null;
				}
			}
		
			return m_Instance;
		}
		
	}
 

	
	public float GetErrorRangePower(E_J_AI eAI,float temp)
	{
		// The offset is drawn uniformly from [-ErrorRange_Power, +ErrorRange_Power]; with a range
		// of 5 and a power of 150, the result lies between 145 and 155.
		float fRange = Random.Range(-1.0f*AI[(int)eAI].ErrorRange_Power,(float)AI[(int)eAI].ErrorRange_Power);
		
		temp += fRange;
		
		return temp;
	}	
	
	public float GetErrorRangeAngle(E_J_AI eAI,float temp)
	{
		float fRange = Random.Range(-1.0f*AI[(int)eAI].ErrorRange_Angle,(float)AI[(int)eAI].ErrorRange_Angle);
		
		temp += fRange;
		
		return temp;
	}
}

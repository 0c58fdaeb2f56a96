/*
 * Holds spawn ranges set in the inspector and negates every StartY once in Awake, e.g. 4 becomes
 * -4.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPos
{
	public float StartX;
	public float EndX;
	public float StartY;
}

public class SpawnUnitPos : MonoBehaviour
{
	public SpawnPos[] SpawnPos;

	void Awake()
	{
		for(int i = 0; i < SpawnPos.Length; i++)
		{
			SpawnPos[i].StartY *= -1;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

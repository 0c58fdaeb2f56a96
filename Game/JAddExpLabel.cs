using UnityEngine;

public class JAddExpLabel : MonoBehaviour 
{
	public int AddExp;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}

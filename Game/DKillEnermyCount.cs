using UnityEngine;

public class DKillEnermyCount : MonoBehaviour 
{
	public UILabel pLabel;

	// Use this for initialization
	void Start () 
	{
		pLabel.text = "0";
	}
	
	// Update is called once per frame
	void Update () 
	{
		// EventNumber counts from 1, so the kills shown are EventNumber minus one, and nothing is
		// shown while it is below 1.
		if(DAdvSceneMng.I.EventNumber - 1 >= 0 )
		{
			pLabel.text = (DAdvSceneMng.I.EventNumber-1).ToString();
		}
	}
}

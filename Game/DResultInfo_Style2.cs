using UnityEngine;

public class DResultInfo_Style2 : MonoBehaviour 
{
	UILabel ClearScoreLabel;
	UILabel RevivalNumLabel;
	UILabel TimeScoreLabel;
	UILabel TotalScoreLabel;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}

using UnityEngine;

public class DBottomLeft_GetItem : MonoBehaviour 
{
	UISprite[] SkillSlot = new UISprite[6];

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
}

/*
 * Loads the 168-size prefab for the player's character by number, places it as a child at this
 * object's origin, and enables its sprite.
 */
using UnityEngine;

public class JCreate168CharImg : MonoBehaviour 
{
	GameObject		charObj;
	UISprite		charSprite;
	
	public int		charNum;
	// Use this for initialization
	void Start () 
	{
		charNum = Mng.I.MeUserInfo.UserTable.character;
		
		string ResPath = "0_Common/1_Prefabs/168SizeCharPrefab/JChar" + charNum.ToString() + "Prefab";
		GameObject CharObj = (GameObject)Resources.Load(ResPath, typeof(GameObject));
		
		// Zero means no character, so nothing is created; the load above still runs first.
		if(charNum == 0)
			return;
		
		charObj = Instantiate(CharObj, transform.position, Quaternion.identity) as GameObject; 
		// Assigning a parent keeps world transform, so the prefab's own scale and rotation are
		// saved here and reapplied as local values afterwards.
		Vector3 scaleTemp = CharObj.transform.localScale;
		Vector3 RotationTemp = CharObj.transform.localEulerAngles;
		charObj.transform.parent = transform;
		charObj.transform.localScale = scaleTemp;
		charObj.transform.localEulerAngles = RotationTemp;
		charObj.transform.localPosition = Vector3.zero;
		
		charSprite = charObj.GetComponent<UISprite>();
		charSprite.enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

/*
 * Shows the current character's sprite prefab under this object and replaces it whenever the
 * update message arrives. Start sets the tracked number to 0 and runs the same handler once.
 */
using UnityEngine;

public class HME_SelectCharacterOffset : MonoBehaviour
{
	private int nCurChrNum;
	
	// Use this for initialization
	void Start ()
	{
		this.nCurChrNum = 0;
		
		this.OnUpdateCharSpriteMessage();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}


	////////////////////////////////////////////////////////////////////////////////////////////
	/// handle messages
	////////////////////////////////////////////////////////////////////////////////////////////
	private void OnUpdateCharSpriteMessage()
	{
		// Destroys by the name built from the previously tracked number plus "(Clone)", matching
		// the name argument passed to CreatePrefab below for that number.
		HPrefabMng.I.DestroyPrefab("HMEMyRoomEquipScene" + nCurChrNum + "(Clone)");
		nCurChrNum = Mng.I.MeUserInfo.UserTable.character;
		HPrefabMng.I.CreatePrefab(this.transform.name, E_H_RESOURCELOAD.E_CURRENTSCENE,
																	("HMCH_Sprite_" + nCurChrNum), 
																	-2, "HMEMyRoomEquipScene"+nCurChrNum, string.Empty);
	}
}

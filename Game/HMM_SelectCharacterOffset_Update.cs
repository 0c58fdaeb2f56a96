/*
 * Swaps the main menu character sprite for the current character. The previous sprite is destroyed
 * by name, and a new 'HMCH_Sprite_' prefab for the current number is created under this object's
 * name.
 */
using UnityEngine;

public class HMM_SelectCharacterOffset_Update : MonoBehaviour 
{
    private int nCurChrNum;

    void Start () {
        // Zero means no sprite exists yet, so the first destroy looks for 'MainMenuScene0(Clone)'.
        nCurChrNum = 0;
        OnUpdateCharSpriteMessage();
	}
	void Update () 
    {
	}
    private void OnUpdateCharSpriteMessage()
    {
        // Uses the previous number, the one the old sprite was named for.
        HPrefabMng.I.DestroyPrefab(("MainMenuScene" + nCurChrNum) + "(Clone)");
        nCurChrNum = Mng.I.MeUserInfo.UserTable.character;

       
        HPrefabMng.I.CreatePrefab(this.transform.name, E_H_RESOURCELOAD.E_CURRENTSCENE, ("HMCH_Sprite_" + nCurChrNum), -2.0f, ("MainMenuScene" + nCurChrNum), string.Empty);
    }
}

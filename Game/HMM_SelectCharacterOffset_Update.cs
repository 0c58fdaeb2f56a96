using UnityEngine;

public class HMM_SelectCharacterOffset_Update : MonoBehaviour 
{
    private int nCurChrNum;

    void Start () {
        nCurChrNum = 0;
        OnUpdateCharSpriteMessage();
	}
	void Update () 
    {
	}
    /// <summary>
    /// Replaces the character sprite: the old clone, named for the character number, is destroyed
    /// before a new one is made under this object.
    /// </summary>
    private void OnUpdateCharSpriteMessage()
    {
        nCurChrNum = Mng.I.MeUserInfo.UserTable.character;

        // Uses the new number, so a sprite made for a previous character is not removed here.
        HPrefabMng.I.DestroyPrefab(("MainMenuScene" + nCurChrNum) + "(Clone)");

       
        HPrefabMng.I.CreatePrefab(this.transform.name, E_H_RESOURCELOAD.E_CURRENTSCENE, ("HMCH_Sprite_" + nCurChrNum), -2.0f, ("MainMenuScene" + nCurChrNum), string.Empty);
    }
}

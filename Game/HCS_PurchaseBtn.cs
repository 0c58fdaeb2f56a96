/*
 * Opens the character purchase popup for the character selected in the character select scene. It
 * creates the popup, stores its script on the scene where HCSP_CancelBtn and HCSP_PurchaseBtn read
 * it, spawns the character sprite under SpriteOffset, and fills the name and base attributes from
 * the store's character data.
 */
using UnityEngine;
using System;

public class HCS_PurchaseBtn : MonoBehaviour
{
    private GameObject CreatePopupGam;

	void Start ()
    {	
	}

    void Update ()
    {	
	}

    void OnClick()
    {
        HCharSelScene Scene = null;
        if (Scene == null)
        {
            Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;
        }
        Int16 nCharNum = Convert.ToInt16(Scene.nSelectCharNum);

        // The popup sits at depth -1 and the sprite at -2 under SpriteOffset.
        CreatePopupGam = HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_CURRENTSCENE, "HCSP_CharPurchasePopup", -1.0f);
        Scene.CharPurchasePopup = CreatePopupGam.GetComponent<HCSP_CharPurchasePopup>();
        // The sprite's name includes the character number, e.g. 12 gives "Popup_HMCH_Spirte12".
        HPrefabMng.I.CreatePrefab(Scene.CharPurchasePopup.SpriteOffset, E_H_RESOURCELOAD.E_CURRENTSCENE, "HMCH_Sprite_" + nCharNum, -2.0f, "Popup_HMCH_Spirte" + nCharNum);
        Scene.CharPurchasePopup.CharNameLabel.enabled = true;
        Scene.CharPurchasePopup.CharNameLabel.text = Mng.I.StoreData.CharacterData[nCharNum].name;

        Scene.CharPurchasePopup.AttackLabel.text = Mng.I.StoreData.CharacterData[nCharNum].attributes.attack.ToString();
        Scene.CharPurchasePopup.DefeLabel.text = Mng.I.StoreData.CharacterData[nCharNum].attributes.defence.ToString();
        Scene.CharPurchasePopup.RangeLabel.text = Mng.I.StoreData.CharacterData[nCharNum].attributes.range.ToString();
        Scene.CharPurchasePopup.StaminaLabel.text = Mng.I.StoreData.CharacterData[nCharNum].attributes.stamina.ToString();
    }
}

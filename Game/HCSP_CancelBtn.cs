/*
 * Cancel button of the character purchase popup: on click it destroys the character sprite under
 * the popup's SpriteOffset, then the popup itself, the button's grandparent.
 */
using UnityEngine;
using System;


public class HCSP_CancelBtn : MonoBehaviour
{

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

        // GetChild(0) requires the sprite to have been created under SpriteOffset.
        Transform DestroyChild = Scene.CharPurchasePopup.SpriteOffset.transform.GetChild(0);
        HPrefabMng.I.DestroyPrefab(DestroyChild.name);

        HPrefabMng.I.DestroyPrefab(transform.parent.parent.name);
    }
}

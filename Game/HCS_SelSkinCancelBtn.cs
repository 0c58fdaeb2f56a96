/*
 * Closes the skin purchase popup by destroying the skin sprite clone named after nCharNum and then
 * the popup itself.
 */
using UnityEngine;

public class HCS_SelSkinCancelBtn : MonoBehaviour
{
    public int nCharNum;

	void Start () {
	}

    void Update ()
    {	
	}

    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab( "Popup_HCS_Spirte" + nCharNum + "(Clone)");
        HPrefabMng.I.DestroyPrefab("HCS_CharSelSkinBuyPopup(Clone)");
    }
}

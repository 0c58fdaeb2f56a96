/*
 * Closes the skin slot list through the skin button's own cleanup, and then destroys the list's
 * scroll view.
 */
using UnityEngine;

public class JCharSkinSlotExitCheck : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        HCS_SkinBtn HCS_SkinBtnSc = null;
        GameObject HCSSkinBtnGam = GameObject.Find("HCS_SkinBtn");

        // If no HCS_SkinBtn object exists, the method returns and the scroll view is left in
        // place.
        if (HCSSkinBtnGam)
            HCS_SkinBtnSc = HCSSkinBtnGam.GetComponent<HCS_SkinBtn>();
        else
            return;

        // The skin button's Destroy runs before the scroll view prefab is removed.
        HCS_SkinBtnSc.Destroy();
        HPrefabMng.I.DestroyPrefab("HCS_CharSkinSlotListScrollView(Clone)");
    }
}

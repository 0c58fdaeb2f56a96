/*
 * Picks character 1100 on click. It moves the shared selection image under this button, shows the
 * character text at index 1, and shows the hero control's Dolf sprite while hiding the Nare
 * sprite.
 */
using UnityEngine;

public class HDolfBtnIn4 : MonoBehaviour {

    public HSelectHeroCtrl SelHeroActivityCtrl = null;
    public GameObject SelectObj = null;
    public Vector3 SelectImgPos = Vector3.zero;
    public UILabel NameLabel = null;
    void Start () {

        SelHeroActivityCtrl = GameObject.Find("SelectHeroOffset").GetComponent<HSelectHeroCtrl>();
        SelectObj = GameObject.Find("SelectImg");
        // Only X follows this button; Y and Z are fixed.
        SelectImgPos = new Vector3(this.transform.localPosition.x, 44.0f, -1.0f);
    }
	
	
	void Update () {
	
	}

    void OnClick()
    {
        SelectObj.transform.localPosition = SelectImgPos;
        NameLabel.text = HConfigMng.I.CharacterTextList[1];
        // HCompletBtnIn4 later sends this number as a short.
        Mng.I.MeUserInfo.nCharNum = 1100;
        SelHeroActivityCtrl.DolfImgSprite.enabled = true;
        SelHeroActivityCtrl.NareImgSprite.enabled = false;
    }
}

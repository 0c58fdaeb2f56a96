using UnityEngine;

/// <summary>
/// [HNareBtnIn4]
/// 나레 이미지 버튼 입니다.
/// </summary>
public class HNareBtnIn4 : MonoBehaviour 
{
	public HSelectHeroCtrl	SelHeroActivityCtrl;
	public GameObject		SelectObj;
	public Vector3			SelectImgPos;

	public UILabel			NameLabel;

	// Use this for initialization
	void Start()
	{
		SelHeroActivityCtrl = GameObject.Find("SelectHeroOffset").GetComponent<HSelectHeroCtrl>();
		SelectObj = GameObject.Find("SelectImg");
		// The highlight moves to this button's x, with a fixed y of 44 and z of -1.
		SelectImgPos = new Vector3(transform.localPosition.x, 44, -1);
	}

	// Update is called once per frame
	void Update() 
	{

	}

	void OnClick()
	{
		SelectObj.transform.localPosition = SelectImgPos;
		NameLabel.text  = HConfigMng.I.CharacterTextList[0];
		// Picking this hero stores character number 1000, shows its image and hides the other
		// hero's image.
		Mng.I.MeUserInfo.nCharNum = 1000;
		SelHeroActivityCtrl.DolfImgSprite.enabled = false;
		SelHeroActivityCtrl.NareImgSprite.enabled = true;
	}
}

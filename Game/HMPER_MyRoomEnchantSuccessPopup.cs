/*
 * Holds the NGUI sprites and labels of the enchant result popup as Inspector references. Other
 * scripts fill them after creating the popup; for example, HMPII_EnchantOkBtn sets the right-hand
 * image, name and stat labels.
 */
using UnityEngine;

public class HMPER_MyRoomEnchantSuccessPopup : MonoBehaviour {

	public UILabel InfoLabel;

	public UISprite LeftEquipImageSprite;
	public UISprite LeftItemImageSprite;
	public UISprite LeftSkillImageSprite;
	public UILabel LeftNameLabel;
	public UILabel LeftStatLabel;
	public UILabel LeftStatNormalLabel;

	public UISprite RightEquipImageSprite;
	public UISprite RightItemImageSprite;
	public UISprite RightSkillImageSprite;
	public UILabel RightNameLabel;
	public UILabel RightStatLabel;
	public UILabel RightStatNormalLabel;

	// Use this for initialization
	//===============================================
	void Start () {
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}
}

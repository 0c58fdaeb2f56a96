using UnityEngine;

/// <summary>
/// View holder for the enchant popup; one of the three image sprites is shown per kind.
/// </summary>
public class HMPER_MyRoomEnchantPopup : MonoBehaviour {

	public UISprite ItemImageSprite;
	public UISprite EquipImageSprite;
	public UISprite SkillImageSprite;
	public UILabel NameLabel;
	public UILabel StateLabel;
	public UILabel StateNormalLabel;


	// Use this for initialization
	//===============================================
	void Start () {
	
	}
	
	// Update is called once per frame
	//===============================================
	void Update () {
	
	}
}

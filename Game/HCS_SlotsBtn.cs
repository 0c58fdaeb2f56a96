using GameCommon;
using UnityEngine;

public class HCS_SlotsBtn : MonoBehaviour 
{
// ÏÑ†ÌÉùÌôîÎ©¥ Ïä¨Î°Ø Ïä§ÌÅ¨Î¶ΩÌä∏
	public UISprite UICharSprite;
	public UISlicedSprite UILockSprite;
	public UILabel NameLabel;
	public UISlicedSprite UISelectSprite;
	public UIDragCamera DragCam;
	
	public UILabel		UIPriceLabel;
	public UISprite		ChSloGemSprite;
	
	public string sTitleName = "";
	
	// Use this for initialization
	void Start () 
	{
		// Removes the 7-character "(Clone)" suffix that Unity appends, e.g. "12(Clone)" becomes
		// "12".
		int nCharNum= this.transform.name.Length - 7;
		sTitleName	= this.transform.name.Substring(0, nCharNum);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
		
	//Î≤ÑÌäº ÌÅ¥Î¶≠Ïãú ÌïòÎäî ÏùºÎì§. 
	void OnClick()
	{
		HCharSelScene Scene = HMainMenuSceneMng.I.GetCurrentScene() as HCharSelScene;		
		
		// Ï∫êÎ¶≠ÌÑ∞ ÏÉùÏÑ± Ìï®Ïàò
		Scene.CreateIllustChar(int.Parse(sTitleName));
		
		//Ïä¨Î°Ø ÏÑ†ÌÉù Ïª¨Îü¨ÏûáÏõÄÏßÅÏù¥Îäî Ìï®Ïàò
		Scene.MoveSelectSprite(sTitleName);
		
		//ÏÑ†ÌÉùÌïú Ï∫êÎ¶≠ÌÑ∞ Ï†ïÎ≥¥ Í∏∞Î≥∏ ÏÑ∏ÌåÖ
		Scene.CharSelScenecs.SetSelectCharInfo(short.Parse(sTitleName));
		
		// A lock sprite marks a character that is not yet bought: only Purchase is offered, and
		// Select and Skin are disabled.
		if(UILockSprite.enabled)
		{
			Scene.Purchase_Select_BtnGroup.PurchaseBtnActivite(true);
			Scene.Purchase_Select_BtnGroup.SelectBtnActivite(false);
			Scene.Purchase_Select_BtnGroup.SkinBtnActivite(false);							
		}
		
		else
		{
			Scene.Purchase_Select_BtnGroup.PurchaseBtnActivite(false);
			Scene.Purchase_Select_BtnGroup.SelectBtnActivite(true);
			Scene.Purchase_Select_BtnGroup.SkinBtnActivite(true);			
		}
		
		
	}
		
}

using UnityEngine;

/// <summary>
/// [HSelectHeroCtrl]
/// 고정된 이미지 그러니깐 나레 배경 도프 배경 표시 
/// 밑은 주인공 나레 활성화 도프 비 활성화 
/// 도프 클릭하면 나레 비 활성화 도프 활성화 
/// </summary>
public class HSelectHeroCtrl : MonoBehaviour 
{
	public UISlicedSprite NareImgSprite;
	public UISlicedSprite DolfImgSprite;

	// Use this for initialization
	void Start()
	{
		DolfImgSprite = transform.FindChild("HSC_DolfImg").GetComponent<UISlicedSprite>();
		NareImgSprite = transform.FindChild("HSC_NareImg").GetComponent<UISlicedSprite>();
		
		// The Nare image is shown first and the Dolf image hidden. HNareBtnIn4 restores this same
		// state when clicked.
		DolfImgSprite.enabled = false;
		NareImgSprite.enabled = true;
	}

	// Update is called once per frame
	void Update() 
	{

	}


	
}

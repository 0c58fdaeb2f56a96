/*
 * Filter button for the shop menu. In the shop scene, the button's own object name sets the
 * category on the linked menu scroll view, and the shop list is then destroyed and rebuilt.
 */
using GameCommon;
using UnityEngine;

public class HMSI_CateBtn : MonoBehaviour
{
	public HMSI_ShopMenuScrollView	ShopMenuScrollViewSc = null;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnClick()
	{
		HMyRoomShopScene HMRSSc = HMainMenuSceneMng.I.GetCurrentScene () as HMyRoomShopScene;
		
		if (HMRSSc)
		{
			if (ShopMenuScrollViewSc)
			{
				// A name matching none of the four cases leaves the category as it was, but the
				// list below is still rebuilt.
				switch (transform.name)
				{
				case "HMSI_CateAllBtn":
					ShopMenuScrollViewSc.e_SkillEnchantPotionKind = E_H_SKILL_ENCHANT_POTION_KIND.E_ALL;
					break;
				case "HMSI_CateSkilllBtn":
					ShopMenuScrollViewSc.e_SkillEnchantPotionKind = E_H_SKILL_ENCHANT_POTION_KIND.E_SKILL;
					break;
				case "HMSI_CateEnchantBtn":
					ShopMenuScrollViewSc.e_SkillEnchantPotionKind = E_H_SKILL_ENCHANT_POTION_KIND.E_ENCHANT;
					break;
				case "HMSI_CatePotionBtn":
					ShopMenuScrollViewSc.e_SkillEnchantPotionKind = E_H_SKILL_ENCHANT_POTION_KIND.E_POTION;
					break;
				}
			}

			HMRSSc.ShopInfoListDestroy ();
			HMRSSc.CreateAllShopList ();
		}



		// Runs in every scene; it moves the top item camera's spring target to y 3.377, keeping x
		// and z.
		SpringPosition springPosition = ShopMenuScrollViewSc.HMSIStandTopItemScrollViewCameraGam.GetComponent < SpringPosition > ();

		if (springPosition)
		{
			springPosition.target = new Vector3 ( springPosition.target.x, 3.377F, springPosition.target.z );
		}
	}
}

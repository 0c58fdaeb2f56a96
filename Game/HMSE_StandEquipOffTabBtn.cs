/*
 * Clears the shop stand area: a click destroys the equipment list, the top and bottom item lists
 * and the skill list scroll views by clone name.
 */
using UnityEngine;

public class HMSE_StandEquipOffTabBtn : MonoBehaviour
{
	void Start ()
	{

	}
	
	void Update ()
	{
	}

	void OnClick()
	{
		HPrefabMng.I.DestroyPrefab ( "HMSE_Stand_EquipListScrollView(Clone)" );
		HPrefabMng.I.DestroyPrefab ( "HMSI_Stand_Bottom_ItemListScrollView(Clone)" );
		HPrefabMng.I.DestroyPrefab ( "HMSI_Stand_Top_ItemListScrollView(Clone)" );
		HPrefabMng.I.DestroyPrefab ( "HMSS_Stand_SkillListScrollView(Clone)" );
		
		HMyRoomShopScene HMRSSc = HMainMenuSceneMng.I.GetCurrentScene () as HMyRoomShopScene;
	}
}

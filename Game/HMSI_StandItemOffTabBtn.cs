/*
 * A click destroys the equipment, top item, bottom item and skill scroll views by clone name,
 * leaving the shop stand area empty.
 */
using UnityEngine;

public class HMSI_StandItemOffTabBtn : MonoBehaviour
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
	}
}

using UnityEngine;

public class HMSS_StandSkillOffTabBtn : MonoBehaviour 
{
    #region UnityEngine
	void Start ()
    {
	}
	void Update ()
    {
	}
    /// <summary>
    /// Closes every stand list window, equipment and both item lists included, so no other list
    /// stays open over the skill list.
    /// </summary>
    void OnClick()
    {
        HPrefabMng.I.DestroyPrefab("HMSE_Stand_EquipListScrollView(Clone)");                // 자신이 보유한 장비 리스트 항목 
        HPrefabMng.I.DestroyPrefab("HMSI_Stand_Bottom_ItemListScrollView(Clone)");          // 자신이 보유한 아이템 리스트 항목 
        HPrefabMng.I.DestroyPrefab("HMSI_Stand_Top_ItemListScrollView(Clone)");             // 자신이 보유한 아이템 리스트 항목 

        // Destroyed by its clone name, so a renamed prefab would no longer be found here.
        HPrefabMng.I.DestroyPrefab("HMSS_Stand_SkillListScrollView(Clone)");      // 보유 스킬 리스트 창 프리팹을 깍는다
    }
    #endregion
}

/*
 * Closes the ranking popup. It destroys each sorted friend row, has the rank button clear its
 * sorted list, and then removes the info popup and the ranking scroll view.
 */
using UnityEngine;

public class HRP_ExitBtn : MonoBehaviour
{
    private HMM_RankBtn RankBtn;

    // Use this for initialization
    void Start()
    {
        RankBtn = GameObject.Find("HMM_RankBtn").GetComponent<HMM_RankBtn>();        
    }

    // Update is called once per frame
    void Update()
    {
    }

    // 렌캐스팅.
    void OnClick()
    {
        // Each row's clone name is rebuilt from CreatePrefapName plus "(Clone)". The loop runs
        // before DestroySortFriend, while SortFriend still lists the rows.
        foreach (HFriendSort Name in RankBtn.SortFriend)
        {
            HPrefabMng.I.DestroyPrefab(Name.CreatePrefapName + "(Clone)");

        }

        RankBtn.DestroySortFriend();
      
        HPrefabMng.I.DestroyPrefab("HRP_RankInfoPopup(Clone)");
        HPrefabMng.I.DestroyPrefab("HRP_RankingScrollView(Clone)");    
    }
}

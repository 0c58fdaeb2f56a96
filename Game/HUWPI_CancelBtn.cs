using System.Collections.Generic;
using UnityEngine;

public class HUWPI_CancelBtn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        DestroyFriendBtns();

        HPrefabMng.I.DestroyPrefab("HUWPI_UserBattleRoomInvitePopup(Clone)");
        HPrefabMng.I.DestroyPrefab("HUWPI_UserBattleRoomFriendListScrollView(Clone)");
    }

    // 자신의 친구목록을 소팅하기 위해서 있던 버튼들을 지운다.
    private void DestroyFriendBtns()
    {
        int i = 0;

        // Only the size of FriendList is used. Buttons are expected to be named
        // HUWPI_FriendListBtn0 upward, one per friend.
        foreach (KeyValuePair<string, GameCommon.PTypes_Friend> item in Mng.I.MeUserInfo.UserTable.FriendList)
        {
            HPrefabMng.I.DestroyPrefab("HUWPI_FriendListBtn" + i + "(Clone)");

            i++;
        }
    }
}

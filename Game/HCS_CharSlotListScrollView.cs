using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Character slot list: the table that lays it out, the owned character objects and the skin
/// button.
/// </summary>
public class HCS_CharSlotListScrollView : MonoBehaviour
{
    // 스킨 버튼 스크립터
    public HCS_SkinBtn SkinBtnCs;

    public UITable ScrollView_UITable;          //스크롤뷰 UITable
    public List<GameObject> CharListGam;        //리스트로 보유할 캐릭터 들(게임안보임)
}

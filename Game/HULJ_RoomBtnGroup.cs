/*
 * Collects the six room buttons of the lobby page, in order, so they can be reached by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class HULJ_RoomBtnGroup : MonoBehaviour
{
    public UILabel HULJ_PageLabel;
    public List<Transform> RoomBtnList;

    // Use this for initialization
    void Start()
    {

        #region HULJ_RoomBtn 안에 "HULJ_RoomLabel1" 이라는 이름을 가진 라벨들을 담는다.
        // Index 0 holds HULJ_RoomBtn1 and index 5 holds HULJ_RoomBtn6, which matches the six rooms
        // per page used by the page arrows.
        RoomBtnList = new List<Transform>();

        for (int i = 1; i <= 6; i++)
        {
            // FindChild returns null for a missing child, so the list can hold null entries.
            RoomBtnList.Add(transform.FindChild(("HULJ_RoomBtn" + i)));
        }
        #endregion
    }

    // Update is called once per frame
    void Update()
    {
    }
}

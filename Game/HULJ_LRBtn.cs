/*
 * Handles both page arrows of the room list. The clicked object's name decides the direction, and
 * pages hold six rooms.
 */
using UnityEngine;

public class HULJ_LRBtn : MonoBehaviour
{
    private HULJ_RoomBtnGroup RoomBtnGroup;
    private HUserBattleLobby1Scene Lobby1Scene;

    // Use this for initialization
    void Start()
    {
        RoomBtnGroup = transform.parent.GetComponent<HULJ_RoomBtnGroup>();
        Lobby1Scene = GameObject.Find("Root_I").GetComponent<HUserBattleLobby1Scene>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        // The page count is the room count divided by six, rounded up. For example, 13 rooms give
        // 2 + 1 = 3 pages and 12 rooms give 2.
        int allpage = 0;

        // 최대 페이지 수. 
        if (PhotonNetwork.GetRoomList().Length % 6 == 0)
            allpage = PhotonNetwork.GetRoomList().Length / 6;
        else 
            allpage = (PhotonNetwork.GetRoomList().Length / 6) + 1;

        // One script serves both arrows. An object named anything else changes no page but still
        // refreshes the label and calls Execute.
        switch (transform.name)
        {
            case "HULJ_LBtn":
                // The left arrow stops at page 1 and the right arrow stops at allpage.
                if(Lobby1Scene.pageNumber > 1)
                    Lobby1Scene.pageNumber -= 1;
                break;

            case "HULJ_RBtn":
                if (Lobby1Scene.pageNumber < allpage)
                    Lobby1Scene.pageNumber += 1;
                break;
        }

        // The label reads "current / total", for example "2 / 3".
        RoomBtnGroup.HULJ_PageLabel.text = Lobby1Scene.pageNumber + " / " + allpage;

        // After the page changes, control passes to the lobby scene's Execute with a zero
        // argument.
        Lobby1Scene.Execute(0.0f);           
    }

}

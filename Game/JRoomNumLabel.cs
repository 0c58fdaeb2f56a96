/*
 * Reads the Photon room name as a number, stores it in the room info and shows it padded to three
 * digits: 7 shows as No. 007, 42 as No. 042, 315 as No. 315.
 */
using UnityEngine;

public class JRoomNumLabel : MonoBehaviour {

    private UILabel RoomNumLabel;
    public int RoomNum;

	// Use this for initialization
	void Start () 
    {
        RoomNumLabel = GetComponent<UILabel>();
        RoomNum = System.Convert.ToInt32(PhotonNetwork.room.name);
        Mng.I.MeUserInfo.cRoomInfo.nRoomNum = RoomNum;

        if (RoomNum / 100 >= 1)
        {
            RoomNumLabel.text = "No. " + RoomNum.ToString();
        }
        else if (RoomNum / 10 >= 1)
        {
            RoomNumLabel.text = "No. 0" + RoomNum.ToString();
        }
        else
        {
            RoomNumLabel.text = "No. 00" + RoomNum.ToString();
        }

	}

	// Update is called once per frame
	void Update () 
    {
	
	}
}

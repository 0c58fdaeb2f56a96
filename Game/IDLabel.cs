/*
 * Shows a character's nickname and tints its backing sprite every frame by side. Team play colours
 * it by team colour; one-on-one play colours the local player blue and AI or other players red.
 */
using UnityEngine;

public class IDLabel : MonoBehaviour {

    private UILabel Id;
    private Color IdColor;
    public UserInfo CharInfo;
    public CMotionMng Motion;
    public UISprite IDBack;

	/// <summary>
	/// The nickname is read only once, so later changes to it are not shown; the back stays at 0.6
	/// alpha.
	/// </summary>
	void Start () {		
        Id = transform.GetComponent<UILabel>();
        Id.text = CharInfo.GetNickName();
        Id.alpha = 1.0f;
        IDBack.alpha = 0.6f;
    }

    void Update()
    {        
        // A team colour or owner that none of these checks matches leaves the previous colour in
        // place.
        if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
        {            
            // 블루팀
            if (CharInfo.eTeamColor == E_TEAMCOLOR.E_BLUE)
            {
                IDBack.color = Color.blue;
            }            
            // 레드팀
            else if (CharInfo.eTeamColor == E_TEAMCOLOR.E_RED)
            {
                IDBack.color = Color.red;
            }

        }
        else if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_ONEPLAY)
        {                  
            // 상대
            if (CharInfo.eWho == E_WHO.E_AI)
            {
                IDBack.color = Color.red;
            }

            if (CharInfo.eWho == E_WHO.E_OTHER)
            {
                IDBack.color = Color.red;
            }
            // 나
            else if (CharInfo.eWho == E_WHO.E_ME)
            {
                IDBack.color = Color.blue;
            }
        }
    }
}

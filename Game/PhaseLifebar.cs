/*
 * Fills a life bar for the character named in CharID. It looks the character up by name, or by
 * name plus "_AI", each frame until found, and then reads its CMotionMng. Each frame it tints bar
 * and backing by team colour in team play, or by own versus other in E_ONE mode. It hides both
 * while turns are paused or the character is not alive, and sets the fill from life over max life.
 */
using UnityEngine;

public class PhaseLifebar : MonoBehaviour {


    UIFilledSprite SpriteUI;
    public GameObject BackImg;

	public UILabel CharID;
    private float fDestPos = 1f;

    GameObject player;

    CMotionMng Motion;

	bool bStart;

	public float fSpeed = 2f;
	public float fDelayTime = 1f;
	void Start () {
		SpriteUI = this.gameObject.GetComponent<UIFilledSprite>();

		bStart = false;
	}
	
	void OnEnable(){

	}
	
	void Reset(){
	}
    
	void Update () 
	{
        if (player != null)
        {
            // The fill uses the ratio computed at the end of the previous frame, so the bar trails
            // life by one frame; fDestPos starts at 1, a full bar.
            SpriteUI.fillAmount = fDestPos;

			if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
			{
				if(player.GetComponent<UserInfo>().eTeamColor == E_TEAMCOLOR.E_BLUE)
				{
					SpriteUI.color = new Color(0f, 0f, 1f);
					BackImg.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 1f);

				}
				if(player.GetComponent<UserInfo>().eTeamColor == E_TEAMCOLOR.E_WHITE)
				{
					SpriteUI.color = new Color(1f, 1f, 1f);
					BackImg.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);

				}
                
			}
			
			if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_ONE)
			{
				if(player.GetComponent<UserInfo>().eWho == E_WHO.E_OTHER)
				{
					SpriteUI.color = new Color(1f, 1f, 1f);
					BackImg.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
				
				}
				if(player.GetComponent<UserInfo>().eWho == E_WHO.E_ME)
				{
					SpriteUI.color = new Color(0f, 0f, 1f);
					BackImg.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 1f);
				}
			}
         
			if(TurnManager.I.GetUpdateTurn())
			{
				if(Motion.bLive)
				{
					SpriteUI.alpha = 1f;
					BackImg.GetComponent<UISprite>().alpha = 1f;
				}
				
				else if( !Motion.bLive)
				{
					SpriteUI.alpha = 0f;
					BackImg.GetComponent<UISprite>().alpha = 0f;
				}

			}
			else if( !TurnManager.I.GetUpdateTurn())
			{
				SpriteUI.alpha = 0f;
				BackImg.GetComponent<UISprite>().alpha = 0f;
			}

            // Both values are cast to float so the division keeps its fraction: 30 life of 120
            // gives 0.25, which the next frame shows.
            fDestPos = (float)Motion.cCharRoot.nLife / (float)Motion.cCharRoot.nMaxLife;
            
        }
        else if (player == null)
        {
            player = GameObject.Find(CharID.text);
			if(player == null )
			{
				player = GameObject.Find(CharID.text+"_AI");
			}
            if (player != null)
            {
                // The character needs a child named MotionState with a CMotionMng, because Motion
                // is read every frame once player is set.
                Motion = player.transform.FindChild("MotionState").GetComponent<CMotionMng>();
            }
        }
	}
}

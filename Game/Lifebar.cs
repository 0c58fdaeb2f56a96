/*
 * Drives a per-character life bar. It finds the character four parents up and reads life from that
 * character's MotionState CMotionMng. It then fills the sprite with the life fraction and picks a
 * player or enemy sprite each frame.
 */
using UnityEngine;

public class Lifebar : MonoBehaviour {
	
	UIFilledSprite SpriteUI;
	
	public float fSpeed = 2.0f;	
	public float fDelayTime = 1.0f;		
	
	private float fDestPos = 1.0f;		
		
	public GameObject BackImg;		
	
	private GameObject player; // 자식으로 설정한 플레이어
	private CMotionMng Motion;     // 자식으로 설정한 플레이어 변수
    private bool bStart;

	void Start () 
	{
		SpriteUI = gameObject.GetComponent<UIFilledSprite>();
        // Assumes the bar sits exactly four levels below the character root.
        player = this.transform.parent.parent.parent.parent.gameObject;
        Motion = player.transform.FindChild("MotionState").GetComponent<CMotionMng>();	
        bStart = false;			
	}

    /// <summary>
    /// Repeats Start's lookups whenever the bar is enabled; OnEnable also runs before Start on the
    /// first enable, so the lookups run twice then.
    /// </summary>
    void OnEnable()
    {
        SpriteUI = gameObject.GetComponent<UIFilledSprite>();
        player = this.transform.parent.parent.parent.parent.gameObject;
        Motion = player.transform.FindChild("MotionState").GetComponent<CMotionMng>();
        bStart = false;	           
    }

    void Reset()
    {
    }

	void Update () 
	{                		        
		// Applies last frame's value, so the fill lags one frame and the first frame shows full.
		SpriteUI.fillAmount = fDestPos;
               
        // Blue team, or the local player in one-on-one, gets the player sprite; red team, other
        // players and AI get the enemy sprite.
        if (Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
        {            
            // 블루팀
            if (player.GetComponent<UserInfo>().eTeamColor == E_TEAMCOLOR.E_BLUE)
            {
                SpriteUI.spriteName = "GPPlayerHPSprite";
            }
            // 레드팀 
            if (player.GetComponent<UserInfo>().eTeamColor == E_TEAMCOLOR.E_RED)
            {
                SpriteUI.spriteName = "GPEnemyHPSprite";
	        }        
        }
        else if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_ONEPLAY)
        {
            // 상대        
            if (player.GetComponent<UserInfo>().eWho == E_WHO.E_OTHER || player.GetComponent<UserInfo>().eWho == E_WHO.E_AI)
            {
                SpriteUI.spriteName = "GPEnemyHPSprite";
	        }
            // 나        
            if (player.GetComponent<UserInfo>().eWho == E_WHO.E_ME)
            {
                SpriteUI.spriteName = "GPPlayerHPSprite";
            }
        }
		
		fDestPos = (float)Motion.cCharRoot.nLife / (float)Motion.cCharRoot.nMaxLife;
	}	
}

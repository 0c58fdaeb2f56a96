/*
 * One user-battle info panel. UpdateInfo, called after player is assigned, caches the player's
 * UserInfo and CMotionMng, turns on the backgrounds and the rank, nick and portrait displays, and
 * picks the HP bar sprite. Update then tracks life as a fill ratio and switches to the death look
 * once.
 */
using UnityEngine;

public class JInfoUB : MonoBehaviour 
{
	public GameObject player;
	private CMotionMng	playerMng;
	private UserInfo	playerUInfo;

	public GameObject ArrowOffset;
	private Vector3	ArrowPos;

	public JInfoCharUB InfoChar;

	public int nChar;

	public UISprite HpSprite;

	public E_TEAMCOLOR teamcolor;
	public UILabel NickLabel;
	public string sNick;
	public UISprite SkullSprite;
	public UISprite back;
	public UISprite back1;
	public UISprite back2;
    public UISprite	RankSprite;
	public UISprite	RankNumSprite;
	public UISprite	RankShpere;
	public UISprite	RankBG;
	public UISprite	RankLight;
	public int		nRankSpriteCurCheck;

	bool dieCheck;
	// Use this for initialization
	void Start () 
	{
		dieCheck = false;
		ArrowPos = ArrowOffset.transform.position;
	}
	// Update is called once per frame
	void Update () 
	{
		
		// playerMng is only set by UpdateInfo, so player must be assigned through that path before
		// frames run.
		if(player != null)
		{
			// Fill is life over max life as floats, e.g. 30 of 120 gives 0.25.
			HpSprite.fillAmount = ((float)playerMng.cCharRoot.nLife/(float)playerMng.cCharRoot.nMaxLife);
			
			// dieCheck keeps the skull and grey portrait from being applied again on later frames.
			if(!playerMng.bLive && !dieCheck)
			{
				dieCheck=true;
				SkullSprite.enabled = true;
				InfoChar.DieSprite();
			}
		}
	}
	
	public void UpdateInfo()
	{
		back.enabled = true;
		back1.enabled = true;
		back2.enabled =true;
		playerUInfo  = player.GetComponent<UserInfo>();
		playerMng = player.GetComponentInChildren<CMotionMng>();
		
		// Each rank sprite is optional and only set up when assigned.
		if(null != RankSprite)
        {
			nRankSpriteCurCheck = HEtcMng.I.CalcRankImg(playerUInfo.GetRank());
			RankSprite.spriteName = "RankIcon" + nRankSpriteCurCheck;
            RankSprite.enabled = true;
        }

		if(null != RankNumSprite)
		{
			nRankSpriteCurCheck = HEtcMng.I.CalcRankNumImg(playerUInfo.GetRank());
			RankNumSprite.spriteName = "RankNo" + nRankSpriteCurCheck;
			RankNumSprite.enabled = true;
		}
		if(null != RankShpere)
		{
			nRankSpriteCurCheck = HEtcMng.I.CalcRankImg(playerUInfo.GetRank());
			RankShpere.spriteName = "RankSphere" + nRankSpriteCurCheck;
			RankShpere.enabled = true;
		}
		RankBG.enabled = true;
		RankLight.enabled = true;

		sNick = playerUInfo.GetNickName();
		NickLabel.text = sNick;
		NickLabel.enabled = true;

		// 캐릭터 변경
		nChar = playerUInfo.GetCharNum();
		InfoChar.UpdateChar(nChar);

		// 팀 컬러
		teamcolor = playerUInfo.GetTeamColor();

		// HP컬러
		if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_USERPLAY)
		{
			if(FindMyObject.I.MeObject == player)
			{
				HpSprite.spriteName = "GPPlayerHPSprite";
			}
			else if(FindMyObject.I.MeObject != player)			
			{
				HpSprite.spriteName = "GPEnemyHPSprite";
			}
		}
		else if(Mng.I.MeUserInfo.cRoomInfo.eOneTeam == E_OT.E_TEAMPLAY)
		{
			if(playerUInfo.GetTeamColor() == E_TEAMCOLOR.E_BLUE)
			{
				HpSprite.spriteName = "GPPlayerHPSprite";
			}
			else if(playerUInfo.GetTeamColor() == E_TEAMCOLOR.E_RED)
			{
				HpSprite.spriteName = "GPEnemyHPSprite";
			}
		}
		HpSprite.enabled = true;
	}
}

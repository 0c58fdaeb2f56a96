/*
 * Animates the experience bar on the result screen. Start shows the starting fill, and after 1.4
 * seconds DealyStart sets the target and turns the animation on. Update then eases AddBar toward
 * NowExp. When the bar fills, it either restarts from empty with ReSetBar or stops, and a level-up
 * popup may open. DealyStart also opens the rank or mission popup when there was no level-up.
 */
using UnityEngine;

public class JExpBar : MonoBehaviour {

	public	UISprite		BeforeBar;
	public	UISprite		AddBar;
	public	bool			AddAniBar;

	public  float           BeforeExp;
	public  float           AddExp;

    /// <summary>
    /// The fill that AddBar moves toward, in the range 0 to 1 or above when the gain crosses a
    /// level.
    /// </summary>
    private float           NowExp;
    private bool            bIsMaxLevel;
    private short           sCharNum;

	// Use this for initialization
	void Start () 
    {
        // In the AI battle, as in DBottomRight_CharInfo, the inspector values are replaced by the
        // battle's figures, e.g. 30 of 120 exp plus 60 gained gives 0.25 and 0.5.
        if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
        {
            BeforeExp = (float)JGameDataMng.I.CurLevelExp / (float)JGameDataMng.I.CurLevelNextExp;
            AddExp = (float)JGameDataMng.I.GetExp / (float)JGameDataMng.I.CurLevelNextExp;
        }

        BeforeBar.fillAmount = BeforeExp;
        AddBar.fillAmount = BeforeExp;

        Invoke("DealyStart", 1.4f);
	}
	
	// Update is called once per frame
    void Update()
    {
        BeforeBar.fillAmount = BeforeExp;

        if (AddAniBar == false)
            AddBar.fillAmount = BeforeExp;
        else if (AddAniBar == true)
        {
            // Each frame covers a fraction Time.deltaTime * 2 of the remaining gap. At 0.016
            // seconds per frame, that is about 3% of the gap, so the fill slows down as it nears
            // the target.
            AddBar.fillAmount = Mathf.Lerp(AddBar.fillAmount, NowExp, Time.deltaTime * 2);
          
            // Reaching a full bar is treated as the level-up moment; when the bar is not restarted
            // this branch runs only once.
            if (AddBar.fillAmount >= 1 && bIsMaxLevel == false)
            {
                // A restart needs a level-up and a character level of 20 or less. Otherwise
                // bIsMaxLevel stops this branch from running again.
                if (Mng.I.MeUserInfo.UserTable.CharacterDic[sCharNum].level <= 20 && JGameDataMng.I.LevelUp)
                    ReSetBar();
                else
                    bIsMaxLevel = true;

                DBottomRight_CharInfo.UpdateInformation();

                if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE && JGameDataMng.I.LevelUp == true)
                {
                    HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_RESULTSCENE, "DCenter_Offset(LevelUp_Popup)", 0.0f, string.Empty, string.Empty);
                }

            }
        }
    }

    /// <summary>
    /// Starts the bar again from empty toward the character's exp/nextexp. For example, 30 of 120
    /// gives a target of 0.25.
    /// </summary>
    void ReSetBar()
    {
        int nNextExp = Mng.I.MeUserInfo.UserTable.CharacterDic[sCharNum].nextexp;
        int nCurExp = Mng.I.MeUserInfo.UserTable.CharacterDic[sCharNum].exp;

        BeforeExp = 0;
        AddExp = (float)nCurExp / (float)nNextExp;

        NowExp = BeforeExp + AddExp;

        BeforeBar.fillAmount = BeforeExp;
        AddBar.fillAmount = 0;

        if (AddAniBar == false)
        {
            AddBar.fillAmount = BeforeExp;
            AddAniBar = true;
        }
        else if (AddAniBar == true)
        {
            AddBar.fillAmount = Mathf.Lerp(AddBar.fillAmount, NowExp, Time.deltaTime * 2);
        }
    }

    public void DealyStart()
    {
        AddAniBar = true;

        // Integer division drops the last two digits, so 1234 becomes 1200, which is the key used
        // for CharacterDic.
        sCharNum = (short)(Mng.I.MeUserInfo.UserTable.character / 100 * 100);
        bIsMaxLevel = false;

        if (Mng.I.MeUserInfo.GameMode == E_J_GAMEMODE.E_J_GAMEMODE_SINGLE)
        {
            BeforeExp = (float)JGameDataMng.I.CurLevelExp / (float)JGameDataMng.I.CurLevelNextExp;
            AddExp = (float)JGameDataMng.I.GetExp / (float)JGameDataMng.I.CurLevelNextExp;

            NowExp = BeforeExp + AddExp;
        }


        // The rank popup opens here only when there was no level-up, and the mission popup only
        // when there was neither a level-up nor a rank-up.
        if (JGameDataMng.I.LevelUp == false && JGameDataMng.I.RankUp == true)
        {
            HPrefabMng.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_RESULTSCENE, "DCenter_Offset(Rank_Popup)", 0.0f, string.Empty, string.Empty);
        }

        if(JGameDataMng.I.LevelUp == false && JGameDataMng.I.RankUp == false && JGameDataMng.I.CompleteMission.Count > 0)
        {
            HPrefabMng.I.CreatePrefab("PopupOffset_II", E_H_RESOURCELOAD.E_RESULTSCENE, "JCenter_Offset(MissionComplete)", 0, string.Empty, string.Empty);
        }
    }
}

/*
 * Fills the character select screen's level, name, story, weapon, stat and skill icon from store
 * data for a character number. Start shows the user's current character, and SetSelectCharInfo can
 * be called again when the selection changes. Skin numbers take their name from the skin data but
 * their story and weapon text from the base character's data, while other numbers use a single
 * record. The level always comes from the owned character entry for the base number, and the stats
 * come from the combined base, skin, accessory and potion calculation.
 */
using UnityEngine;


using GameCommon;

public class HCS_CharSelScene : MonoBehaviour
{   
    public UILabel CSLevelLabel;					    // 캐릭터 레벨 라벨
    public UILabel CSNameLabel;					        // 캐릭터 이름 라벨
    public UILabel ChSkillInfoLabel;                    // 캐릭터 스킬 정보 라벨
    public UILabel ChSkillNameLabel;                    // 캐릭터 스킬 이름 라벨
    public UISprite ChSkillSprite;                      // 캐릭터 스킬 스프라이트

    //캐릭터 상태창 라벨
    public UILabel ChStatusAttackValueLabel;            // 캐릭터 상태창[공격수치]
    public UILabel ChStatusDefenceValueLabel;           // 캐릭터 상태창[방어수치]
    public UILabel ChStatusRangeValueLabel;             // 캐릭터 상태창[사정거리]
    public UILabel ChStatusStaminaValueLabel;           // 캐릭터 상태창[스테미나]

    public UILabel CSStoryLabel;                        // 캐릭터의 이야기 


    public short nPickingCharNum;


	void Start ()
    {	
        nPickingCharNum = Mng.I.MeUserInfo.UserTable.character;
        SetSelectCharInfo(nPickingCharNum);
	}

    void Update ()
    {	
	}

    #region 캐릭터 선택

    public void SetSelectCharInfo(short nCharNum)
    {
        if (Mng.I.IsSkinInfo(nCharNum.ToString()))
        {
            PCharacter_Data Data = Mng.I.GetBaseCharInfoInStore(nCharNum.ToString()) as PCharacter_Data;
            PCharacter_Data viewData = Mng.I.GetCharInfoInStore(E_H_USERCHARSKINCHAR.E_SKINCHARACTER, nCharNum.ToString()) as PCharacter_Data;

            // Integer division drops the last two digits, so 1203 looks up 1200 and a skin shares
            // its base character's level; an unowned character shows "Lv. 1".
            if (Mng.I.MeUserInfo.UserTable.CharacterDic.ContainsKey((short)(nCharNum / 100 * 100)))
            {
                CSLevelLabel.text = "Lv. " + Mng.I.MeUserInfo.UserTable.CharacterDic[(short)(nCharNum / 100 * 100)].level;
            }
            else
            {
                CSLevelLabel.text = "Lv. 1";
            }
            CSNameLabel.text = viewData.name;
            CSStoryLabel.text = Data.info;

            ChSkillNameLabel.text = Data.weaponname;
            ChSkillInfoLabel.text = Data.weaponinfo;

            PAttributes AttribData = Mng.I.CalcSubAttributes(nCharNum.ToString());
            UpdateAttribInfo(nCharNum, Data, AttribData);
        }
        else
        {
            PCharacter_Data Data = Mng.I.GetCharInfoInCharInfoScene(nCharNum.ToString()) as PCharacter_Data;

            if (Mng.I.MeUserInfo.UserTable.CharacterDic.ContainsKey((short)(nCharNum / 100 * 100)))
            {
                CSLevelLabel.text = "Lv. " + Mng.I.MeUserInfo.UserTable.CharacterDic[(short)(nCharNum / 100 * 100)].level;
            }
            else
            {
                CSLevelLabel.text = "Lv. 1";
            }
            CSNameLabel.text = Data.name;
            CSStoryLabel.text = Data.info;

            ChSkillNameLabel.text = Data.weaponname;
            ChSkillInfoLabel.text = Data.weaponinfo;

            PAttributes AttribData = Mng.I.CalcSubAttributes(nCharNum.ToString());
            UpdateAttribInfo(nCharNum, Data, AttribData);
        }
        UpdateCharacterSkill(nCharNum.ToString());
    }


    void UpdateAttribInfo(short nCharNum, PCharacter_Data Data, PAttributes Attrib)
    {
        // The labels show the combined attribute result for this number.
        PStringAttributes StringAttrib = Mng.I.Calc_Base_Skin_Acc_liquidmedicine_Attrib(nCharNum.ToString());
        ChStatusAttackValueLabel.text = StringAttrib.attack.ToString();
        ChStatusDefenceValueLabel.text = StringAttrib.defence.ToString();
        ChStatusRangeValueLabel.text = StringAttrib.range.ToString();
        ChStatusStaminaValueLabel.text = StringAttrib.stamina.ToString();
    }

    void UpdateCharacterSkill(string sCharNum)
    {
        // The skill icon depends only on the second digit: "1203" gives "2" and
        // "selenSkillSprite". Other digits leave the current sprite, and a string shorter than two
        // characters throws.
        string tempCharName = sCharNum.Substring(1, 1);
        switch (tempCharName)
        {
            case "0":
                ChSkillSprite.spriteName = "NaraeSkillSprite";
                break;

            case "1":
                ChSkillSprite.spriteName = "DolfSkillSprite";
                break;

            case "2":
                ChSkillSprite.spriteName = "selenSkillSprite";
                break;

            case "3":
                ChSkillSprite.spriteName = "JennySkillSprite";
                break;

            case "4":
                ChSkillSprite.spriteName = "ArucardSkillSprite";
                break;
        }
    }



    #endregion 캐릭터 선택
}

/*
 * Keeps one scene-surviving manager that holds the local player's UserInfo and the store
 * catalogue, and answers character, skin, accessory and friend lookups for the scenes. Character
 * numbers travel as four-digit strings: the first three digits name the base character and a
 * non-zero fourth digit marks a skin. Skin or base is decided first, then the owned table in
 * MeUserInfo.UserTable or the catalogue in StoreData is read. On the network side,
 * SetMePlayerInfoInHashTable publishes the player's state to Photon and records PlayerPhoton.
 * Until that has run, Update does no master-client sync.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Mng: MonoBehaviour{
	public UserInfo				MeUserInfo;

	/// <summary>
	/// Catalogue read by the lookups: CharacterData is keyed by exact character number, SkinData by
	/// skin number, and CharacterLevelData is a list scanned by number and level.
	/// </summary>
	public GameCommon.PTypes_Data StoreData;//스토어 정보

	bool			bDisconnectState;
	public List<string> stNotice = new List<string>();			//첫 부팅시 노티스

	public int nMaxCharCnt;									//최대캐릭터수
	public int nFacebookFriends = 400;//페이스북 친구 400명
	public bool bGCMOnOffFlag = true;				//GCM ON OFF
	public long nNextRunDateTime;				//다음 날짜 변경시간

	#region Instance
    /// <summary>
    /// Cached result of the first successful FindObjectOfType, so the scene search runs only until
    /// an instance is found.
    /// </summary>
    private static Mng m_Instance = null;

    public static Mng I
    {
		
        get
        {
			
            // While no instance has been cached, every access searches the scene again, and each
            // failed search logs and returns null. Callers that chain off I, as most methods here
            // do with I.MeUserInfo, need a Mng in the scene.
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType(typeof(Mng)) as Mng;
 
                if (m_Instance == null)
                {
					Debug.Log("Mng Fail to get Manager Instance");
                    return null;
                }
            }
 
            return m_Instance;
        }
    }

	#endregion


	void  Start(){
		//씬이 넘어가더라도 파괴하지 않는ㄷ.
		DontDestroyOnLoad(this);
		
		// UserInfo is read from this same GameObject, so that component must sit next to Mng.
		// StoreData is replaced with a fresh object here, so catalogue data assigned before Start
		// would be lost.
		bDisconnectState = false;
		MeUserInfo = this.transform.GetComponent<UserInfo>();
		StoreData = new GameCommon.PTypes_Data();
	}

	void  Update(){
		// Runs every frame, but the master flag is pushed only in the room, loading, game and
		// result scenes. It also waits until PlayerPhoton is set, which happens in
		// SetMePlayerInfoInHashTable.
		if(ServerFunction.I.UseNetwork)//Player 정보를 Photon에 올린다.
		{
			if(Application.loadedLevelName == "9_Room"
				||Application.loadedLevelName == "4_Loading"
				|| Application.loadedLevelName == "5_Game" //게임씬
				|| Application.loadedLevelName == "6_Result")
			{
				if(MeUserInfo.PlayerPhoton != null && PhotonNetwork.connected)
				{
					UpdateMasterState();
				}
			}
		}
	}

	public void UpdateMasterState() {
		if (PhotonNetwork.connected && MeUserInfo.PlayerPhoton != null) {
			
			// Convert.ToInt32 on a bool gives 1 for master client and 0 otherwise, matching the
			// integer stored by UserInfo's master field.
			int nIsMasterClient = Convert.ToInt32(PhotonNetwork.isMasterClient);

			// Returning when the value is unchanged means SetMaster is called only when this
			// client gains or loses the master role, not on every frame.
			if(nIsMasterClient == MeUserInfo.GetMaster())
			{
				return;
			}

			MeUserInfo.SetMaster(nIsMasterClient);
		}
	}

	public void CreatePrefab(string sParentName,string sPrefabPath, string sPrefabName, float fPos = 0, float fScale = 1.5f, string sTitleName = null) 
	{
		// The prefab is loaded by HPrefabMng from the current scene with fixed extra arguments.
		// Only sParentName and sPrefabName reach the call.
		HPrefabMng.I.CreatePrefab(sParentName, E_H_RESOURCELOAD.E_CURRENTSCENE, sPrefabName, -1f, string.Empty, string.Empty);
	}

	public void DestroyPrefab(string sPrefabName) {
		// Unity names instantiated copies with a "(Clone)" suffix, so the bare prefab name is
		// turned into the scene object's name before lookup.
		string tempStr = sPrefabName + "(Clone)";
		HPrefabMng.I.DestroyPrefab(tempStr);

	}
	public void DestroyPrefab(GameObject PrefabGame) {
		HPrefabMng.I.DestroyPrefab(PrefabGame);
	}

	public void SetMePlayerInfoInHashTable()
	{
		// Each field is stored under its own name as the key. Enum fields are cast to int so they
		// go out as plain numbers, and readers must cast them back to the same enums.
		Hashtable PlayerProperties = new Hashtable();
		PlayerProperties["nMaster"] = I.MeUserInfo.nMaster;
		PlayerProperties["eDir"] = (int)I.MeUserInfo.eDir;
		PlayerProperties["eStartReadyBtnState"] = (int)I.MeUserInfo.eStartReadyBtnState;
		PlayerProperties["eTeamColor"] = (int)I.MeUserInfo.eTeamColor;
		PlayerProperties["nCharNum"] = I.MeUserInfo.nCharNum;
		PlayerProperties["nHp"] = I.MeUserInfo.nHp;
		PlayerProperties["sNickName"] = I.MeUserInfo.sNickName;
		PlayerProperties["fX"] = I.MeUserInfo.fX;
		PlayerProperties["fY"] = I.MeUserInfo.fY;
		PlayerProperties["fZ"] = I.MeUserInfo.fZ;
		PlayerProperties["nCallState"] = I.MeUserInfo.nCallState;
		PlayerProperties["nMotion"] = I.MeUserInfo.nMotion;
		PlayerProperties["nGameLoading"] = I.MeUserInfo.nGameLoading;
		PlayerProperties["nGameStartLoading"] = I.MeUserInfo.nGameStartLoading;
		PlayerProperties["fPower"] = I.MeUserInfo.fPower;
		PlayerProperties["fAngle"] = I.MeUserInfo.fAngle;

		PlayerProperties["BoomPosX"] = I.MeUserInfo.BoomPosX;
		PlayerProperties["BoomPosY"] = I.MeUserInfo.BoomPosY;
		PlayerProperties["BoomPosZ"] = I.MeUserInfo.BoomPosZ;
		PlayerProperties["MiniRoomPos"] = I.MeUserInfo.MiniRoomPos;

		PlayerProperties["nLevel"] = I.MeUserInfo.nLevel;
		PlayerProperties["nRank"] = I.MeUserInfo.nRank;
		PlayerProperties["nAbilityAttack"] = I.MeUserInfo.nAbilityAttack;
		PlayerProperties["nAbilityDefence"] = I.MeUserInfo.nAbilityDefence;
		PlayerProperties["nAbilityRange"] = I.MeUserInfo.nAbilityRange;
		PlayerProperties["nAbilityStamina"] = I.MeUserInfo.nAbilityStamina;
		PlayerProperties["nAbilitySpeed"] = I.MeUserInfo.nAbilitySpeed;
		PlayerProperties["nAbilityJump"] = I.MeUserInfo.nAbilityJump;
		PlayerProperties["nSpawnIndex"] = I.MeUserInfo.nSpawnIndex;

		
		PhotonNetwork.player.SetCustomProperties(PlayerProperties);
		
		// PlayerPhoton is assigned only after the properties are sent, which is what lets Update
		// start the master-state sync. The Photon player name is set to the nickname as well.
		I.MeUserInfo.PlayerPhoton = PhotonNetwork.player;
		PhotonNetwork.player.name = I.MeUserInfo.sNickName;

	}

	//해당하는 캐릭터 총 정보구조(센터시네마틱용)
	public GameCommon.PTypes_Character GetCharInfoBuychar(string sCharNum)
	{
		// For a skin such as "1012", the owned base entry is looked up instead: "101" + "0" gives
		// 1010. A non-skin number is looked up as itself. Either way, null means the character is
		// not in the user's CharacterDic.
		if (IsSkinInfo(sCharNum) == true)
		{

			string sBaseCharNum = sCharNum.Substring(0,3);
			string nSkinNum =sBaseCharNum+"0";
			short nSkinCharNum = short.Parse(nSkinNum);

			if (I.MeUserInfo.UserTable.CharacterDic.ContainsKey(nSkinCharNum) == true)
			{
				return I.MeUserInfo.UserTable.CharacterDic[short.Parse(nSkinNum)];
			}
			
			return null;

		}
		else
		{

			short nBaseCharNum = short.Parse(sCharNum);
			
			if(I.MeUserInfo.UserTable.CharacterDic.ContainsKey(nBaseCharNum) == true)
				return I.MeUserInfo.UserTable.CharacterDic[nBaseCharNum];
			
			return null;
		}
	}

	//베이스 캐릭터 정보(스토어씬)
	public GameCommon.PCharacter_Data GetCharInfoInStore(string sCharNum)
	{
		// The store variant for base characters matches on the level of the owned entry for
		// sCharNum's base character; one not owned yet takes the selected character's level.
		E_H_USERCHARSKINCHAR EType;
		
		if (IsSkinInfo(sCharNum) == true)
		{
			EType = E_H_USERCHARSKINCHAR.E_SKINCHARACTER;

		}
		else
		{
			EType = E_H_USERCHARSKINCHAR.E_BASECHARACTER;

		}
		// The switch mirrors the if above. Both cases return from inside, so reaching the final
		// return means nothing matched.
		switch (EType)
		{
		case E_H_USERCHARSKINCHAR.E_BASECHARACTER:
			
			short nCharNum = short.Parse(sCharNum);
			
			short nBaseCharNum = HEtcMng.I.CalcBaseCharNum(sCharNum);
			if(I.MeUserInfo.UserTable.CharacterDic.ContainsKey(nBaseCharNum) == false)
				nBaseCharNum = HEtcMng.I.CalcBaseCharNum(I.MeUserInfo.UserTable.character.ToString());
			// If the fallback is taken, its entry is read without a second ContainsKey check, so
			// the selected character's base must be present in CharacterDic.
			byte bLevel = I.MeUserInfo.UserTable.CharacterDic[nBaseCharNum].level;

			// Linear scan that returns the first row whose number equals the full requested number
			// and whose level equals the owned level. If no row has that pair, the method falls
			// through to null.
			foreach(GameCommon.PCharacter_Data CharData in I.StoreData.CharacterLevelData)
			{
				if(CharData.num == nCharNum && CharData.level == bLevel)
				{
					return CharData;
				}
			}

			break;
		case E_H_USERCHARSKINCHAR.E_SKINCHARACTER:

			GameCommon.PCharacter_Data SkinCharData = new GameCommon.PCharacter_Data();
			short nSkinCharacterNum =short.Parse(sCharNum);
			if(StoreData.SkinData.ContainsKey(nSkinCharacterNum) == true)
			{
				
				SkinCharData = StoreData.SkinData[nSkinCharacterNum];
				return SkinCharData;
			}

			break;
		}

		return null;
	}
	//베이스 캐릭터 정보(캐릭터정보 씬)
	public GameCommon.PCharacter_Data GetCharInfoInCharInfoScene(string sCharNum)
	{
		E_H_USERCHARSKINCHAR EType;
		
		if (IsSkinInfo(sCharNum) == true)
		{
			EType = E_H_USERCHARSKINCHAR.E_SKINCHARACTER;
			
		}
		else
		{
			EType = E_H_USERCHARSKINCHAR.E_BASECHARACTER;
			
		}
		switch (EType)
		{
		case E_H_USERCHARSKINCHAR.E_BASECHARACTER:
			
			short nCharNum = short.Parse(sCharNum);
            
			// Unlike GetCharInfoInStore(string), base characters are matched by number alone
			// against CharacterData, with no level involved.
			if(StoreData.CharacterData.ContainsKey(nCharNum) == true)
			{
				return StoreData.CharacterData[nCharNum];
			}
			
			break;
		case E_H_USERCHARSKINCHAR.E_SKINCHARACTER:
			
			GameCommon.PCharacter_Data SkinCharData = new GameCommon.PCharacter_Data();
			short nSkinCharacterNum =short.Parse(sCharNum);
            
			
			if(StoreData.SkinData.ContainsKey(nSkinCharacterNum) == true)
			{
				
				SkinCharData = StoreData.SkinData[nSkinCharacterNum];
				return SkinCharData;
			}
			
			break;
		}
		
		return null;
	}
	/// <summary>
	/// Same lookups as the scene variant above, but the caller chooses base or skin directly
	/// instead of deriving it from the fourth digit.
	/// </summary>
	public GameCommon.PCharacter_Data GetCharInfoInStore( E_H_USERCHARSKINCHAR eType, string sCharNum)
	{
		switch (eType)
		{
		case E_H_USERCHARSKINCHAR.E_BASECHARACTER:
			
			short nCharNum = short.Parse(sCharNum);

			if(StoreData.CharacterData.ContainsKey(nCharNum) == true)
			{
				return StoreData.CharacterData[nCharNum];
			}
			
			break;
		case E_H_USERCHARSKINCHAR.E_SKINCHARACTER:
			
			GameCommon.PCharacter_Data SkinCharData = new GameCommon.PCharacter_Data();
			short nSkinCharacterNum =short.Parse(sCharNum);
			if(StoreData.SkinData.ContainsKey(nSkinCharacterNum) == true)
			{
				
				SkinCharData = StoreData.SkinData[nSkinCharacterNum];
				return SkinCharData;
			}
			
			break;
		}
		
		return null;
	}


	//해당하는 id 베이스 캐릭터 정보(센터 시네마틱_캐릭터생성_베이스)
	public GameCommon.PCharacter_Data GetBaseCharInfoInStore(string sCharNum)
	{
		// Always maps to the base entry: "1012" and "1010" both become 1010. The input needs at
		// least three characters, and short.Parse throws on non-digits.
		string sBaseCharNum = sCharNum.Substring(0,3);
		string ResultString = sBaseCharNum+"0";
		short nCharNum = short.Parse(ResultString);

		if(StoreData.CharacterData.ContainsKey(short.Parse(ResultString)) == true)
		{
			return StoreData.CharacterData[nCharNum];
		}
		return null;
	}

	//해당하는 id 스킨 정보인지 아닌지(센터 시네마틱_캐릭터생성_베이스)
	public bool IsSkinInfo(string sCharNum)
	{
		// Reads the fourth character, so inputs shorter than four characters throw. Only a digit
		// from 1 to 9 marks a skin: "1010" gives false and "1013" gives true.
		string sCharacterType = sCharNum.Substring(3,1);
		int nInt =int.Parse(sCharacterType);

		if(nInt >0)
		{
			return true;
		}

		return false;
	}

	//캐릭터 넘버에서 베이스 캐릭터의 서브 능력치(스킨) 획득
	public GameCommon.PAttributes CalcSubAttributes(string sCharNum)
	{
		GameCommon.PAttributes Attribute;
		Attribute = new GameCommon.PAttributes();
		
		//해당 캐릭터 스킨
		if(I.IsSkinInfo(sCharNum) == true)
		{
			// The skin must exist in StoreData.SkinData, otherwise the lookup returns null and the
			// field reads below fail. Only attack, defence, range and stamina are copied, not
			// speed or jump.
			GameCommon.PCharacter_Data tSkinCharInfo = I.GetCharInfoInStore(E_H_USERCHARSKINCHAR.E_SKINCHARACTER, sCharNum);
			Attribute.attack += tSkinCharInfo.attributes.attack;
			Attribute.defence += tSkinCharInfo.attributes.defence;
			Attribute.range += tSkinCharInfo.attributes.range;
			Attribute.stamina += tSkinCharInfo.attributes.stamina;
			return Attribute;
		}


		//해당 캐릭터 베이스 캐릭터
		GameCommon.PCharacter_Data tBaseCharInfo = I.GetCharInfoInStore(E_H_USERCHARSKINCHAR.E_BASECHARACTER, sCharNum);
		// For a base character, the newly constructed PAttributes is returned as it came from its
		// constructor.
		Attribute.attack = Attribute.attack;
		Attribute.defence = Attribute.defence;
		Attribute.range =Attribute.range; 
		Attribute.stamina = Attribute.stamina;

		return Attribute;
	}

	//해당 캐릭터의 Base 캐릭터 데이터
	public GameCommon.PCharacter_Data GetBaseCharacterData(string CharNum)
	{
		if(IsSkinInfo(CharNum))
		{
			// 해당 스킨 캐릭터의 Base 캐릭터 데이터가 리턴된다.
			string sBaseCharNum = CharNum.Substring(0,3);
			string ResultString = sBaseCharNum+"0";
			// A skin resolves to its base number before the level-matched store lookup, so skins
			// share their base character's level row. Null is passed through when no row matches.
			GameCommon.PCharacter_Data BaseCharData = I.GetCharInfoInStore(ResultString);
			if(BaseCharData == null)
			{
				return null;
			}
			
			return BaseCharData;
		}
		else
		{
			// 해당 캐릭터의 Base 캐릭터 데이터가 리턴된다.
			GameCommon.PCharacter_Data CharData = I.GetCharInfoInStore(CharNum);
			if(CharData == null)
			{
				return null;
			}
			
			return CharData;
		}
		
	}

	//착용 액세서리 구조체
	public GameCommon.PAcc_Data GetMeUserAcc()
	{
		// Returns the equipped accessory slot from the user table. SetCharDBInfo treats a num of
		// -1 in that slot as nothing equipped.
		return I.MeUserInfo.UserTable.SlotAcc;
	}

	

	//베이스 스킨 (*포션)
	public PStringAttributes Calc_Base_Skin_Acc_liquidmedicine_Attrib(string sCharNum)
	{
		// Builds display strings that show the base value, with the bonus in brackets when
		// non-zero. The bonus is the skin value plus the accessory's attributes plus its
		// addition_attributes.
		PStringAttributes AttributeSum = new PStringAttributes();

		//베이스 캐릭터 데이터
		GameCommon.PCharacter_Data BaseCharData = I.GetBaseCharacterData(sCharNum);
		//서브(스킨) 캐릭터 능력치
		GameCommon.PAttributes SubAttribute = I.CalcSubAttributes(sCharNum);
		//착용악세서리
		GameCommon.PAcc_Data EquipAcc = GetMeUserAcc();

		// Worked example: base attack 10, skin +2, accessory +3, addition 0 gives nAttrib 5 and
		// the text "10 (+5)". With all bonuses at 0 the text is just "10". BaseCharData must be
		// non-null.
		int nAttrib = 0;
		//공격력
		nAttrib = SubAttribute.attack + EquipAcc.attributes.attack + EquipAcc.addition_attributes.attack;
		if (nAttrib == 0)
		{
			AttributeSum.attack = BaseCharData.attributes.attack.ToString();
		}
		else
		{
			AttributeSum.attack = string.Format("{0} (+{1})", BaseCharData.attributes.attack, nAttrib);
		}
		//방어력
		nAttrib = SubAttribute.defence + EquipAcc.attributes.defence + EquipAcc.addition_attributes.defence;
		if (nAttrib == 0)
		{
			AttributeSum.defence = BaseCharData.attributes.defence.ToString();
		}
		else
		{
			AttributeSum.defence = string.Format("{0} (+{1})", BaseCharData.attributes.defence, nAttrib);
		}
		//사거리
		nAttrib = SubAttribute.range + EquipAcc.attributes.range + EquipAcc.addition_attributes.range;
		if (nAttrib == 0)
		{
			AttributeSum.range = BaseCharData.attributes.range.ToString();
		}
		else
		{
			AttributeSum.range = string.Format("{0} (+{1})", BaseCharData.attributes.range, nAttrib);
		}
		//스테미너
		nAttrib = SubAttribute.stamina + EquipAcc.attributes.stamina + EquipAcc.addition_attributes.stamina;
		if (nAttrib == 0)
		{
			AttributeSum.stamina = BaseCharData.attributes.stamina.ToString();
		}
		else
		{
			AttributeSum.stamina = string.Format("{0} (+{1})", BaseCharData.attributes.stamina, nAttrib);

		}

		return AttributeSum;
	}


	//구매한 스킨 캐릭터인지
	public bool IsBuyedSkinCharacter(string sCharNum)
	{
		// Ownership check against the user's SkinDic by exact skin number. short.Parse throws on
		// non-numeric input.
		if(I.MeUserInfo.UserTable.SkinDic.ContainsKey(short.Parse(sCharNum)) == true)
		{
			return true;
		}
		return false;
	}

	//센터 시네마틱에서 스킨에따른 변화되는 subAttribState획득
	public string GetSkinSlotSubAttribState(string sCharNum)
	{
		if(I.StoreData.SkinData.ContainsKey(short.Parse(sCharNum)) == true)
		{
			GameCommon.PCharacter_Data ShopSkinCharInfo = I.StoreData.SkinData[ short.Parse(sCharNum) ];
			
			string sAttributes = string.Empty;
			// Only the first non-zero stat is reported, checked in the order attack, defence,
			// range, stamina, speed, jump, which uses text indices 0 to 5. For example, attack 0
			// and defence 3 give text(1) + " +3 ".
			if(ShopSkinCharInfo.attributes.attack != 0)
			{
				sAttributes = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,0)+" +"+ShopSkinCharInfo.attributes.attack.ToString()+" ";
			}
			else if(ShopSkinCharInfo.attributes.defence != 0)
			{
				sAttributes = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,1)+" +"+ShopSkinCharInfo.attributes.defence.ToString()+" ";
			}
			else if(ShopSkinCharInfo.attributes.range != 0)
			{
				sAttributes = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,2)+" +"+ShopSkinCharInfo.attributes.range.ToString()+" ";
			}
			else if(ShopSkinCharInfo.attributes.stamina != 0)
			{
				sAttributes = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,3)+" +"+ShopSkinCharInfo.attributes.stamina.ToString()+" ";
			}
			else if(ShopSkinCharInfo.attributes.speed != 0)
			{
				sAttributes = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,4)+" +"+ShopSkinCharInfo.attributes.speed.ToString()+" ";
			}
			else if(ShopSkinCharInfo.attributes.jump != 0)
			{
				sAttributes = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,5)+" +"+ShopSkinCharInfo.attributes.jump.ToString()+" ";
			}
			else
			{
				// Index 6 is the text shown when the skin adds no stat at all.
				sAttributes = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,6);
			}
			
			
			return sAttributes;
			
		}
	
		// Null means the number is not in the store's SkinData, which is different from the
		// index-6 text for a skin with no bonus.
		return null;
	}


	//캐릭터 스킨아이템 서브 능력치 획득
	public void GetSkinSlotSubAttribStateExt(	string sCharNum,				//스킨캐릭터 번호
	                                         	ref string sOneString,	//능력치
	                                         	ref string sTwoString)	//능력치대상
	{
		if(I.StoreData.SkinData.ContainsKey(short.Parse(sCharNum)) == true)
		{
			GameCommon.PCharacter_Data ShopSkinCharInfo = I.StoreData.SkinData[ short.Parse(sCharNum) ];
			
			// Starts at 1, meaning the next stat goes into sOneString. After the first non-zero
			// stat it becomes 2 and is never raised again.
			int nAttriCnt = 1;	//능력치 첫줄에 넣을것인지, 둘째줄에 넣을것인지
			if(ShopSkinCharInfo.attributes.attack != 0)
			{
				if(nAttriCnt == 2)	//능력치가 두개라면
				{
					sTwoString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,0)+" +"+ShopSkinCharInfo.attributes.attack.ToString()+" ";
				}
				else	//능력치가 하나라면
				{
					sOneString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,0)+" +"+ShopSkinCharInfo.attributes.attack.ToString()+" ";
					nAttriCnt++;
				}
			}
			// Once nAttriCnt is 2, each later non-zero stat writes sTwoString. With three or more
			// non-zero stats, the last one in check order is what remains there.
			if(ShopSkinCharInfo.attributes.defence != 0)
			{
				if(nAttriCnt == 2)	//능력치가 두개라면
				{
					sTwoString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,1)+" +"+ShopSkinCharInfo.attributes.defence.ToString()+" ";
				}
				else	//능력치가 하나라면
				{
					sOneString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,1)+" +"+ShopSkinCharInfo.attributes.defence.ToString()+" ";
					nAttriCnt++;
				}
			}
			if(ShopSkinCharInfo.attributes.range != 0)
			{
				if(nAttriCnt == 2)	//능력치가 두개라면
				{
					sTwoString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,2)+" +"+ShopSkinCharInfo.attributes.range.ToString()+" ";
				}
				else	//능력치가 하나라면
				{
					sOneString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,2)+" +"+ShopSkinCharInfo.attributes.range.ToString()+" ";
					nAttriCnt++;
				}
			}
			if(ShopSkinCharInfo.attributes.stamina != 0)
			{
				if(nAttriCnt == 2)	//능력치가 두개라면
				{
					sTwoString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,3)+" +"+ShopSkinCharInfo.attributes.stamina.ToString()+" ";
				}
				else	//능력치가 하나라면
				{
					sOneString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,3)+" +"+ShopSkinCharInfo.attributes.stamina.ToString()+" ";
					nAttriCnt++;
				}
			}
			if(ShopSkinCharInfo.attributes.speed != 0)
			{
				if(nAttriCnt == 2)	//능력치가 두개라면
				{
					sTwoString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,4)+" +"+ShopSkinCharInfo.attributes.speed.ToString()+" ";
				}
				else	//능력치가 하나라면
				{
					sOneString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,4)+" +"+ShopSkinCharInfo.attributes.speed.ToString()+" ";
					nAttriCnt++;
				}
			}
			if(ShopSkinCharInfo.attributes.jump != 0)
			{
				if(nAttriCnt == 2)	//능력치가 두개라면
				{
					sTwoString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,5)+" +"+ShopSkinCharInfo.attributes.jump.ToString()+" ";
				}
				else	//능력치가 하나라면
				{
					sOneString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,5)+" +"+ShopSkinCharInfo.attributes.jump.ToString()+" ";
					nAttriCnt++;
				}
			}
			// Still 1 only when every stat was zero, so sOneString gets the no-bonus text and
			// sTwoString is left as the caller passed it.
			if(nAttriCnt == 1)
			{
				sOneString = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,6);
			}
		}
		
		// If the skin is not in SkinData, neither ref string is touched, so callers see their own
		// initial values.
		return ;
	}

	//페이스북ID로 친구 정보를 획득
	public GameCommon.PTypes_Friend GetFriendInfo(string sFBookID)
	{
		// Keyed by Facebook id. Null is returned both for an unknown id and for a key whose stored
		// value is null.
		if(MeUserInfo.UserTable.FriendList.ContainsKey(sFBookID) == false)
			return null;

		GameCommon.PTypes_Friend NullFriendInfo = MeUserInfo.UserTable.FriendList[sFBookID];
		if(NullFriendInfo == null)
		{
			return null;
		}
		
		return NullFriendInfo;
	}

	//유저 번호로 친구 정보를 획득
	public GameCommon.PTypes_Friend GetFriendInfoUserNum(string sUser)
	{
		// long.Parse throws on non-numeric input. The friend list is scanned in full and the first
		// friend whose index matches is returned.
		long index = long.Parse(sUser);
		foreach(GameCommon.PTypes_Friend Friend in MeUserInfo.UserTable.FriendList.Values)
		{
			if(Friend.index == index)
			{
				return Friend;
			}
		}
		
		return null;
	}

	//페이스북ID로 유저번호를 획득
	public string GetFriendUserNum(string sFBookID)
	{
		if(I.MeUserInfo.UserTable.FriendList.ContainsKey(sFBookID))
		{
			
			// Reverse of GetFriendFacebookID: turns a Facebook id key into the friend's numeric
			// index as text, or null when the id is not in the list.
			return I.MeUserInfo.UserTable.FriendList[sFBookID].index.ToString();
		}
		
		return null;
	}
	//유저번호로 페이스북ID를 획득
	public string GetFriendFacebookID(string sUser)
	{
		// Same linear scan as GetFriendInfoUserNum, returning only the fbid of the first match.
		long index = long.Parse(sUser);
		foreach(GameCommon.PTypes_Friend Friend in MeUserInfo.UserTable.FriendList.Values)
		{
			if(Friend.index == index)
			{
				return Friend.fbid;
			}
		}
		
		return null;
	}

	#region 파밍 관련
	/// <summary>
	/// Recomputes the stats of the selected character's entry: base values come from the level
	/// table, additions come from the skin and the equipped accessory, and the result is passed to
	/// MeUserInfo.UpdateDBUserInfo.
	/// </summary>
	public void SetCharDBInfo()
	{
		
		// Integer division drops the last two digits, so a selected character of 1012 gives 1000.
		// That entry must exist in CharacterDic, because it is indexed without a check.
		short nCharacter = (short)((MeUserInfo.UserTable.character/100)*100);
		
		//베이스 캐릭터의 금액별 능력치 보정
		foreach(GameCommon.PCharacter_Data CharLevelData in StoreData.CharacterLevelData)
		{
			// The level table row must match both the owned level and the base number that HEtcMng
			// computes. If several rows match, the last one's values stay.
			if(CharLevelData.level == MeUserInfo.UserTable.CharacterDic[nCharacter].level
			   && CharLevelData.num == HEtcMng.I.CalcBaseCharNum(nCharacter.ToString()) )
			{
				MeUserInfo.UserTable.CharacterDic[nCharacter].attributes.attack = CharLevelData.attributes.attack;
				MeUserInfo.UserTable.CharacterDic[nCharacter].attributes.defence = CharLevelData.attributes.defence;
				MeUserInfo.UserTable.CharacterDic[nCharacter].attributes.stamina = CharLevelData.attributes.stamina;
				MeUserInfo.UserTable.CharacterDic[nCharacter].attributes.range = CharLevelData.attributes.range;
				MeUserInfo.UserTable.CharacterDic[nCharacter].attributes.speed = CharLevelData.attributes.speed;
				MeUserInfo.UserTable.CharacterDic[nCharacter].attributes.jump = CharLevelData.attributes.jump;
				MeUserInfo.UserTable.CharacterDic[nCharacter].attributes.hp = CharLevelData.attributes.hp;
			}
		}
		
		//기본 Attri + 스킨 + 기타 악세서리 착용시 보정이 들어가는 곳
		//스킨 변수 초기화
		// 서브(스킨) 캐릭터 능력치
		// 착용악세서리
		
		
		MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.attack = StoreData.SkinData[MeUserInfo.UserTable.character].attributes.attack;
		// These plain assignments reset the additions from the skin entry of the full selected
		// number before the accessory values are added with +=. This keeps repeated calls from
		// piling up bonuses. SkinData is indexed without a presence check.
		MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.defence = StoreData.SkinData[MeUserInfo.UserTable.character].attributes.defence;
		MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.stamina = StoreData.SkinData[MeUserInfo.UserTable.character].attributes.stamina;
		MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.range = StoreData.SkinData[MeUserInfo.UserTable.character].attributes.range;
		MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.speed = StoreData.SkinData[MeUserInfo.UserTable.character].attributes.speed;
		MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.jump = StoreData.SkinData[MeUserInfo.UserTable.character].attributes.jump;
		MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.hp = StoreData.SkinData[MeUserInfo.UserTable.character].attributes.hp;
		
		// 악세서리를 착용했다면
		if(MeUserInfo.UserTable.SlotAcc.num != -1)
		{						
			//마시면 오르는 수치
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.attack += MeUserInfo.UserTable.SlotAcc.attributes.attack;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.defence += MeUserInfo.UserTable.SlotAcc.attributes.defence;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.stamina += MeUserInfo.UserTable.SlotAcc.attributes.stamina;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.range += MeUserInfo.UserTable.SlotAcc.attributes.range;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.speed += MeUserInfo.UserTable.SlotAcc.attributes.speed;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.jump += MeUserInfo.UserTable.SlotAcc.attributes.jump;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.hp += MeUserInfo.UserTable.SlotAcc.attributes.hp;

			//접촉하면 오르는 수치
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.attack += MeUserInfo.UserTable.SlotAcc.addition_attributes.attack;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.defence += MeUserInfo.UserTable.SlotAcc.addition_attributes.defence;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.stamina += MeUserInfo.UserTable.SlotAcc.addition_attributes.stamina;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.range += MeUserInfo.UserTable.SlotAcc.addition_attributes.range;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.speed += MeUserInfo.UserTable.SlotAcc.addition_attributes.speed;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.jump += MeUserInfo.UserTable.SlotAcc.addition_attributes.jump;
			MeUserInfo.UserTable.CharacterDic[nCharacter].addition_attributes.hp += MeUserInfo.UserTable.SlotAcc.addition_attributes.hp;
		}
		
		MeUserInfo.UpdateDBUserInfo();
	}
	#endregion

	//랭크 서수를 리턴시킨다,
	public string SetRankOrdinal(long rank)
	{
		// Ordinal suffix for a rank. Worked cases: 1 gives st, 22 gives nd, 103 gives rd, 4 gives
		// th.
		string ret = string.Empty;
		// The tens digit is checked first so that 11, 12, 13, 111 and 112 get th instead of st, nd
		// or rd. Negative ranks keep their sign under C# remainder, so they always end up with th.
		if( ((rank % 100) / 10) == 1 )
		{
			ret = "th";
			return ret;
		}
		
		if ( (rank % 10) == 1 )
		{
			ret = "st";
		}
		else if( (rank % 10) == 2 )
		{
			ret = "nd";
		}
		else if( (rank % 10) == 3 )
		{
			ret = "rd";
		}
		else
		{
			ret = "th";
		}
		
		return ret;
	}
	
	
	//뭔가 잘못됬다
	private void OnOverlapAccess()//중복접속
	{
		// Shows an OK-only popup at z -1 through HPrefabMng, passing "HGotoFacebookLoginScene"
		// with the numeric arguments 53 and 54.
		HPrefabMng.I.CreateMessagePopupPrefab("HGotoFacebookLoginScene", new Vector3(0,0,-1f), 53, 54, false, E_H_POPUPWINDOWTYPE.E_OK);
	}
	
	//서버문제 T_T
	private void OnServerOff()//서버 점검
	{
		// Same OK-only popup pattern as OnOverlapAccess, passing "SServerCheckOkBtn" with the
		// numeric arguments 63 and 64.
		HPrefabMng.I.CreateMessagePopupPrefab("SServerCheckOkBtn", new Vector3(0,0,-1f), 63, 64, false, E_H_POPUPWINDOWTYPE.E_OK);
	}

}

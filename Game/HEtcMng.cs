/*
 * Keeps one persistent manager, reached through HEtcMng.I, that attaches the web request
 * components to its GameObject in Awake and keeps them across scene loads. SendResponseMessage
 * calls a method by name on every active GameObject that has a script, and it clears the loading
 * prefab that LoadLevelAsync shows during a scene load. Once CalcTicketUpdate has filled TicketMng
 * from the user table, Update runs a per-second ticket countdown that asks the server to refresh
 * when it reaches zero. The other helpers turn user-table and store data into display text: rank
 * images, character digits, store labels, enchant stat lines, times and unread-mail flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.Text;

using GameCommon;

/// <summary>
/// As a MonoBehaviour, Awake, Start, Update and OnApplicationQuit below are called by Unity rather
/// than by other code, and the private OnTicketTimeUpdate handlers can be reached by name through
/// SendMessage.
/// </summary>
public class HEtcMng : MonoBehaviour {

    /// <summary>
    /// These request components are added to this GameObject by InitWebNetwork during Awake. Other
    /// code reaches them through HEtcMng.I, as the ticket code does with UserRequest and
    /// AuthenticationRequest.
    /// </summary>
    public PAuthenticationRequest AuthenticationRequest;
    public PFriendsRequest FriendRequest;
    public PGameBattleRequest BattleRequest;
    public PAdventureRequest AdventureRequest;
    public PShopRequest ShopRequest;
    public PUserRequest UserRequest;
    public PInfoRequest InfoRequest;
    public PMailboxRequest MailBoxRequest;
    public PGameUserBattleRequest UserBattleRequest;

    /// <summary>
    /// This list is created empty in Start, so it stays null until Start has run.
    /// </summary>
    public List<string> InsalledFriendList;

    /// <summary>
    /// Kept in a field rather than a local, so an overlapping LoadLevelAsync call replaces the
    /// operation that both running coroutines poll.
    /// </summary>
    private AsyncOperation async;

    public E_H_1_FACEBOOKLOGINSCENE eFBookScene;
    public E_H_2_LOGINSCENE eLoginScene;
    public E_H_3_LOBBYSCENE eLobbyScene;
    public E_H_4_LOADINGSCENE eLoadingScene;
    public E_J_5_GAMESCENE eGameScene;
    public E_J_6_RESULTSCENE eResultScene;
    public E_D_7_ADVENTURE eAdventureScene;
    public E_H_COMMUNITYPOPUP eCommunityPopup;
    public E_H_EQUIP_ITEM_INVENTAP eEquipItemInvenTap;
    public E_H_EQUIP_ITEM_INVENTAP eEquipItemSkillInvenTap;

    /// <summary>
    /// Store tab components are cached here by SetCoinInfo, SetGemInfo and SetTicketInfo from the
    /// object passed to each of them.
    /// </summary>
    public HPC_TabCoin TabCoinSc;
    public HPC_TabGem TabGemSc;
    public HPC_TabTicket TabTicketSc;

    /// <summary>
    /// TicketMng is created in Start. Update reads TicketMng.bStartTime every frame, and
    /// CalcTicketUpdate writes its fields, so both need Start to have run first.
    /// </summary>
    public TicketCtrl TicketMng;
    public bool bAttendanceFlag;

    public string url;
    public string url2;
    public string link;

    /// <summary>
    /// Default lobby values for the user battle screens; no code in this class changes them.
    /// </summary>
    public E_H_3_LOBBYSCENE eRoomScene = E_H_3_LOBBYSCENE.E_HUSERBATTLELOBBY1SCENE;
    public E_H_3_LOBBYSCENE eGameRoomScene = E_H_3_LOBBYSCENE.E_HUSERBATTLEROOMSCENE;

    public string sCurrentSelFaceBookID = string.Empty;
    /// <summary>
    /// nEnchantType selects the stat that the enchant text helpers show: 1 attack, 2 defence, 3
    /// stamina, 4 range. The default of -1, or any other value, makes them return an empty string.
    /// The After variants subtract nEnchantValue from the shown bonus.
    /// </summary>
    public short nEnchantType = -1;
    public short nEnchantValue = -1;
	
// ReSharper disable once RedundantDefaultMemberInitializer
	static HEtcMng m_Instance = null;
	/// <summary>
	/// Lazily resolves the instance: it returns the cached one, or else searches the scene and
	/// caches what it finds. If nothing exists it logs and returns null, so callers running before
	/// any HEtcMng exists get null.
	/// </summary>
	public static HEtcMng I
	{
		get
		{
			if (null == m_Instance) {
				// The search runs only while the cache is empty, for example before Awake or after
				// the cached object was destroyed, since Unity's null check treats a destroyed
				// object as null.
				m_Instance = FindObjectOfType(typeof(HEtcMng)) as HEtcMng;
				if (null == m_Instance) {
                    Debug.Log("Fail to get Manager Instance [HEtcMng.cs]");
					return null;
				}
			}
			return m_Instance;
		}
	}

    /// <summary>
    /// The first instance to wake becomes the singleton, and a later copy destroys its GameObject.
    /// InitWebNetwork runs in both cases on this object's own GameObject.
    /// </summary>
    void Awake()
    {
        if (m_Instance == null) {
            m_Instance = this;
        }
        else {
            Destroy(gameObject);
        }

        // Awake runs before Start on objects in the same scene, so the request fields are already
        // set when other scripts' Start methods use them.
        InitWebNetwork();
    
    }

    // Use this for initialization
    void Start () 
    {
        // Applied to a component, this keeps the whole GameObject across scene loads, so the
        // request components added in Awake survive as well.
        DontDestroyOnLoad(this);
        InsalledFriendList = new List<string>();
        // Created here rather than in Awake, so CalcTicketUpdate and the Update check depend on
        // Start having run.
        TicketMng = new TicketCtrl();
        bAttendanceFlag = false;

    }

    // Update is called once per frame
    void Update()
    {
        // The countdown only advances while bStartTime is set. CalcTicketUpdate sets it when there
        // are fewer than five tickets, and TicketTimeUpdate clears it when the countdown reaches
        // zero.
        if (TicketMng.bStartTime == true)
        {
            TicketTimeUpdate();
        }
        
    }

    /// <summary>
    /// Starts a coroutine that loads the named scene and animates a loading sprite until the load
    /// reports isDone.
    /// </summary>
    public void LoadLevelAsync(string sLevelName)
    {//씬로딩
        StartCoroutine(LoadingSpriteAnimation(sLevelName));
  
    }

    //로딩 애니메이션
    IEnumerator LoadingSpriteAnimation(string sName)
    {//씬로딩시에 로딩 스프라이트 애니메이션
        // The load starts first and the loading prefab is created next; the loop below then
        // advances the sprite while the load runs.
        async = Application.LoadLevelAsync(sName);
        HLoadingSpriteCtrl SpriteCtrl = HPrefabMng.I.CreateLoadingPrefab(true, true, "PopupOffset_IV");

        while (!async.isDone)
        {
            // Yielding before UpdateFrame advances the sprite once per rendered frame for as long
            // as isDone is false. SpriteCtrl is checked on every pass because the prefab manager
            // can return null.
            yield return new WaitForEndOfFrame();
            if (SpriteCtrl != null)
            {
                SpriteCtrl.UpdateFrame();
            }
        }
        // Removes the loading prefab once the scene has loaded. SendResponseMessage also removes
        // it, so a response that arrives mid-load clears it early.
        HPrefabMng.I.DestroyLoadingPrefab();
    }

    /// <summary>
    /// Broadcasts a server response by calling the method named by the enum value on every active
    /// GameObject that carries at least one MonoBehaviour. It first destroys any loading prefab, so
    /// the loading indicator disappears whenever a response is delivered.
    /// </summary>
    public void SendResponseMessage(PGameNetworkingMessage methodString, params object[] parameters)
    {
		
        HPrefabMng.I.DestroyLoadingPrefab();

        // The HashSet removes duplicate GameObjects that carry several scripts, so each one gets
        // SendMessage once. SendMessage itself already calls the method on every component of that
        // object.
        HashSet<GameObject> hashSet = new HashSet<GameObject>();
        MonoBehaviour[] monoBehaviours = (MonoBehaviour[])FindObjectsOfType(typeof(MonoBehaviour));
        for (int ix = 0; ix < monoBehaviours.Length; ++ix)
        {
            hashSet.Add(monoBehaviours[ix].gameObject);
        }

        // The enum value's ToString gives its member name, and that name is the method each
        // receiver is asked to run.
        var method = methodString.ToString();
        foreach (GameObject receiver in hashSet)
        {
            // A single argument is passed unwrapped, so receivers can declare a typed parameter;
            // zero or several arguments go as the object array itself. For example,
            // SendResponseMessage(x, 5) delivers 5, while SendResponseMessage(x) delivers an empty
            // array.
            if (parameters != null && parameters.Length == 1)
            {
                // DontRequireReceiver skips objects that have no method with this name instead of
                // logging an error.
                receiver.SendMessage(method, parameters[0], SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                receiver.SendMessage(method, parameters, SendMessageOptions.DontRequireReceiver);
            }

        }
        hashSet.Clear();
        hashSet = null;
		
    }

	/// <summary>
	/// Works like the enum overload, but the method name is given directly. The ticket code uses it
	/// with names such as OnTicketTimeMessage and OnSetTicketMessage.
	/// </summary>
	public void SendResponseMessage(string methodString, params object[] parameters)
	{
		
		HPrefabMng.I.DestroyLoadingPrefab();
		
		HashSet<GameObject> hashSet = new HashSet<GameObject>();
		MonoBehaviour[] monoBehaviours = (MonoBehaviour[])FindObjectsOfType(typeof(MonoBehaviour));
		for (int ix = 0; ix < monoBehaviours.Length; ++ix)
		{
			hashSet.Add(monoBehaviours[ix].gameObject);
		}
		
		var method = methodString;
		foreach (GameObject receiver in hashSet)
		{
			if (parameters != null && parameters.Length == 1)
			{
				receiver.SendMessage(method, parameters[0], SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				receiver.SendMessage(method, parameters, SendMessageOptions.DontRequireReceiver);
			}
			
		}
		hashSet.Clear();
		hashSet = null;
		
	}

    /// <summary>
    /// Adds one component for each request type to this GameObject and keeps a reference to each.
    /// Every call adds new components, so it runs once, from Awake.
    /// </summary>
    void InitWebNetwork()
    {
        AuthenticationRequest = gameObject.AddComponent<PAuthenticationRequest>();
        FriendRequest = gameObject.AddComponent<PFriendsRequest>();
        BattleRequest = gameObject.AddComponent<PGameBattleRequest>();
        AdventureRequest = gameObject.AddComponent<PAdventureRequest>();
        ShopRequest = gameObject.AddComponent<PShopRequest>();
        UserRequest = gameObject.AddComponent<PUserRequest>();
        InfoRequest = gameObject.AddComponent<PInfoRequest>();	
        MailBoxRequest = gameObject.AddComponent<PMailboxRequest>();
        UserBattleRequest = gameObject.AddComponent<PGameUserBattleRequest>();
    }

    /// <summary>
    /// Encodes the text as UTF-8 and then base64, for example "abc" becomes "YWJj".
    /// DecodingBase64String reverses it.
    /// </summary>
    public string EncodingBase64String(string sConvertstring)
    {//base64로 인코딩시켜주는함수. 나갈 때, 
        byte[] bytes = Encoding.UTF8.GetBytes(sConvertstring);
        string result = System.Convert.ToBase64String(bytes);

        return result;
    }

    public string DecodingBase64String(string sConvertstring)
    {//인코딩되어 이돌아온 값들을 디코딩해줌
        // FromBase64String throws FormatException on input that is not valid base64, and nothing
        // here catches it.
        byte[] bytes = System.Convert.FromBase64String(sConvertstring);
        string result = Encoding.UTF8.GetString(bytes);

        return result;
    }

    /// <summary>
    /// Groups ranks in blocks of nine for the rank image: ranks 1 to 9 give 0, ranks 10 to 18 give
    /// 1, and ranks 19 to 27 give 2, because (n - 1) / 9 truncates.
    /// </summary>
    public int CalcRankImg(int nRank)
    {
        if (nRank == 1)
        {
            return 0;
        }
        else
        {
            return ((nRank - 1) / 9);
        }
    }

    /// <summary>
    /// Gives the position within the nine-rank group, from 1 to 9. For example, rank 12 gives (11 %
    /// 9) + 1 = 3, and rank 18 gives 9.
    /// </summary>
    public int CalcRankNumImg(int nRank)
    {
        if (nRank == 1)
        {
            return 1;
        }
        else
        {
            return ((nRank - 1) % 9) + 1;
        }
    }

    /// <summary>
    /// Returns the second character of the number's decimal text, for example 1230 gives "2".
    /// Single-digit values make Substring throw ArgumentOutOfRangeException.
    /// </summary>
    public string CalcCharNumConvert(short nCharNum)
    {
        string sCharNum = nCharNum.ToString();
        return sCharNum.Substring(1, 1);

    }


    /// <summary>
    /// Only strings of exactly four characters are handled, and any other length returns null. When
    /// the fourth character is 0, it returns the second character, so "1230" gives "2". Otherwise
    /// it returns the whole string unchanged, so "1231" stays "1231". int.Parse throws if the
    /// fourth character is not a digit.
    /// </summary>
    public string CalcCharSpriteName(string sCharNum)
    {
        if (sCharNum.Length == 4)
        {
            string sStrNum = sCharNum.Substring(3, 1);
            int nGrade = int.Parse(sStrNum);
            if( nGrade == 0)
            {//일반캐릭은 충분히 애니메이션이 기본 4종으로 되어있다. 0에 도달했을때만 변경해주기로함
                return sCharNum.Substring(1, 1);
            }
            else
            {
                return sCharNum;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Keeps the first three characters and sets the last digit to 0, so "1232" becomes 1230.
    /// Substring throws if the input has fewer than three characters, and ToInt16 throws on text
    /// that is not numeric.
    /// </summary>
    public short CalcBaseCharNum(string sCharNum)
    {
        string sCharnum = sCharNum;
        string sResult = sCharnum.Substring(0, 3);
        sResult += "0";

        short nResult = System.Convert.ToInt16(sResult);
        return nResult;
    }

    /// <summary>
    /// Applies the same second-digit rule as the short overload to the current character and
    /// returns it as an int, so character 1230 gives 2.
    /// </summary>
    public int CalcCharNumConvert()
    {
        short sCharNum = CalcCurCharNum();
        string sItem = sCharNum.ToString();
        string sResult1 = sItem.Substring(1, 1);

        return int.Parse(sResult1);
    }

    /// <summary>
    /// This value is the key into CharacterDic for the level and attribute lookups below.
    /// </summary>
    public short CalcCurCharNum()
    {
        return Mng.I.MeUserInfo.UserTable.character;

    }

    public string CalcCurrentCharacterLevel()
    {
        short sCharnum = CalcCurCharNum();
        // The dictionary indexer throws KeyNotFoundException if the current character has no entry
        // in CharacterDic. GetUserBuyCharAttribute has the same rule.
        return Mng.I.MeUserInfo.UserTable.CharacterDic[sCharnum].level.ToString();
    }

    public PAttributes GetUserBuyCharAttribute()
    {
        return Mng.I.MeUserInfo.UserTable.CharacterDic[CalcCurCharNum()].attributes;
    }


    /// <summary>
    /// Fills one coin tab button per CoinData entry, in the order that Values enumerates. Obj must
    /// carry HPC_TabCoin, and BtnList needs at least as many entries as CoinData or the indexer
    /// throws. A null or destroyed Obj does nothing.
    /// </summary>
    public void SetCoinInfo(GameObject Obj)
    {
        if (Obj)
        {
            TabCoinSc = Obj.GetComponent<HPC_TabCoin>();

            int i = 0;
            foreach (PStore_Data Data in Mng.I.StoreData.CoinData.Values)
            {
                // "#,###" groups thousands with the current culture's separator, so 12000 becomes
                // "12,000". A value of 0 prints as an empty string.
                string sStringPrice = string.Format("{0:#,###}", Data.pack);
                TabCoinSc.BtnList[i].PriceLabel.text = sStringPrice;

                string sStringCoin = string.Format("{0:#,###}", Data.gemPrice);
                TabCoinSc.BtnList[i].CoinLabel.text = sStringCoin;

                TabCoinSc.BtnList[i].BonusLabel.text = "Bonus " + Data.bonus.ToString() + "%";
                i++;
            }
        }
        

    }

    /// <summary>
    /// Follows the same pattern as SetCoinInfo over GemData. Here, though, the CoinLabel shows
    /// cashPrice through a plain ToString, without thousands grouping.
    /// </summary>
    public void SetGemInfo(GameObject Obj)
    {
        if (Obj)
        {
            TabGemSc = Obj.GetComponent<HPC_TabGem>();

            int i = 0;
            foreach (PStore_Data Data in Mng.I.StoreData.GemData.Values)
            {
                string sStringPrice = string.Format("{0:#,###}", Data.pack);
                TabGemSc.BtnList[i].PriceLabel.text = sStringPrice;
                TabGemSc.BtnList[i].CoinLabel.text = Data.cashPrice.ToString();
                TabGemSc.BtnList[i].BonusLabel.text = "Bonus " + Data.bonus.ToString() + "%";
                i++;
            }
        }
    }

    /// <summary>
    /// Follows the same layout and preconditions as SetCoinInfo, reading from TicketData and
    /// filling the ticket tab's buttons.
    /// </summary>
    public void SetTicketInfo(GameObject Obj)
    {
        if (Obj)
        {
            TabTicketSc = Obj.GetComponent<HPC_TabTicket>();

            int i = 0;
            foreach (PStore_Data Data in Mng.I.StoreData.TicketData.Values)
            {
                string sStringPrice = string.Format("{0:#,###}", Data.pack);
                TabTicketSc.BtnList[i].PriceLabel.text = sStringPrice;

                string sStringCoin = string.Format("{0:#,###}", Data.gemPrice);
                TabTicketSc.BtnList[i].CoinLabel.text = sStringCoin;

                TabTicketSc.BtnList[i].BonusLabel.text = "Bonus " + Data.bonus.ToString() + "%";
                i++;
            }
        }
    }

    /// <summary>
    /// 티켓 관련 갱신해주는 함수, 티캣이 추가될 때~
    /// </summary>
    public void CalcTicketUpdate()
    {
        // Reloads the ticket count and recharge time from the user table. This is called again by
        // OnTicketTimeUpdateSuccess after the server refresh, which can restart the countdown.
        TicketMng.nTotalTickets = System.Convert.ToInt16(Mng.I.MeUserInfo.UserTable.ticket);    //티켓 갯수
        TicketMng.nTotalTime = System.Convert.ToInt64(Mng.I.MeUserInfo.UserTable.tickettime);   //티켓충전 타임

        if (TicketMng.nTotalTickets < 5)
        {//티켓이 5일때는 충전시작을 안해야함
            // With nOneTime set to 600 as an example, 2 tickets and a total time of 1500 give 1500
            // - (4 - 2) * 600 = 300 ticks left. With 4 tickets nothing is subtracted.
            TicketMng.nCalcTime = TicketMng.nTotalTime - ((4 - TicketMng.nTotalTickets) * TicketMng.nOneTime);
            TicketMng.bStartTime = true;
        }
        else
        {
            TicketMng.bStartTime = false;
        }
    }

    /// <summary>
    /// 타임 갱신해주는 함수. 타입이 업데이트 안되기때문에 갱신 필요
    /// </summary>
    void TicketTimeUpdate()
    {

        // Called from Update only while bStartTime is true. fDeltaTime collects frame time until
        // it reaches one second, and then one tick is counted.
        if (TicketMng.fDeltaTime >= 1.0f)
        {//1초마다 한번씩

            TicketMng.nCalcTime--;        //티켓충전  주기가 끝나면, 서버에 티켓값 받아옴

            // At zero or below, this asks the server for a ticket refresh and stops the countdown.
            // Its success handler below then recomputes the countdown.
            if (TicketMng.nCalcTime <= 0)
            {//끝났을때! 서버에접속해서 티켓 갱신 해줌
                I.UserRequest.SendTicketTimeUpdate(
                                                   Mng.I.MeUserInfo.UserTable.user.ToString());
                TicketMng.bStartTime = false;
            }
            // This is broadcast on every tick, including the one that reaches zero. Because
            // SendResponseMessage also destroys the loading prefab, any loading indicator open
            // during the countdown is removed within about a second.
            I.SendResponseMessage("OnTicketTimeMessage");        //로비에 티켓정보 갱신해주기위해 전송

            // The accumulator is reset to zero rather than reduced by one second, so any time past
            // the second is dropped and each tick spans at least one second.
            TicketMng.fDeltaTime = 0.0f;
        }
        else
        {
            TicketMng.fDeltaTime += Time.deltaTime;
        }
	}

    /// <summary>
    /// 초단위를 시:분 단위로 바꿔준다
    /// </summary>
    /// <param name="szData"></param>
    /// <returns></returns>
    public string ChangeTimeData(string szData)
    {
        string sTime = string.Empty;
        long nData = long.Parse(szData);
        System.TimeSpan ts = System.TimeSpan.FromSeconds(nData);

        sTime = string.Format("{0:00}:{1:00}", ts.Hours, ts.Minutes);

        return sTime;
    }

    /// <summary>
    /// Formats seconds as MM:SS and drops the hours, so 125 gives "02:05" and 3725 also gives
    /// "02:05".
    /// </summary>
    public string ChangeTimeData_MinSec(string szData)
    {
        string sTime = string.Empty;
        long nData = long.Parse(szData);
        System.TimeSpan ts = System.TimeSpan.FromSeconds(nData);

        sTime = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);

        return sTime;
    }

    /// <summary>
    /// The checks run in order: 9000 and above is a skill, 1000 to 4999 is an item, and 5000 to
    /// 8999 is an accessory because 9000 and above was already taken. Anything below 1000,
    /// including negatives, gives E_IDONTKNOW.
    /// </summary>
    public E_H_ITEM_SKILL_ACC_KIND GetItemSkillAcc(short nNum)
    {
        if (nNum >= 9000)
        {
            return E_H_ITEM_SKILL_ACC_KIND.E_SKILL;
        }
        else if (nNum >= 1000 && nNum <= 4999)
        {
            return E_H_ITEM_SKILL_ACC_KIND.E_ITEM;
        }
        else if (nNum >= 5000)
        {
            return E_H_ITEM_SKILL_ACC_KIND.E_ACC;
        }
        else
        {
            return E_H_ITEM_SKILL_ACC_KIND.E_IDONTKNOW;
        }
    }

    /// <summary>
    /// Shows only the first non-zero base stat, checked in the order attack, defence, range,
    /// stamina, as a localized label, a space and the value. " (+bonus)" is added when the matching
    /// addition is non-zero, so defence 12 with +3 becomes "&lt;defence label&gt; 12 (+3)". A bonus
    /// on a stat whose base is zero is never shown.
    /// </summary>
    public string GetStateInfo(PItem_Data Data)
    {
        if (Data.attributes.attack != 0)//attack 이 0 이 아니면
        {
            if(Data.addition_attributes.attack == 0)
            {
                        return
                            HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                            (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString();
            }
            else
            {
                return
                       HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                            (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString() + " (+" + Data.addition_attributes.attack + ")";
            }            
        }
        else
        {
            if (Data.attributes.defence != 0)
            {
                if (Data.addition_attributes.defence == 0)
                {
                    return
                        HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                            (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString();
                }
                else
                {
                    return
                        HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                            (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString() + " (+" + Data.addition_attributes.defence + ")";
                }
            }
            else
            {
                if (Data.attributes.range != 0)
                {
                    if (Data.addition_attributes.range == 0)
                    {
                        return
                            HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                            (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString();
                    }
                    else
                    {
                        return
                            HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                            (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString() + " (+" + Data.addition_attributes.range + ")";
                    }
                }
                else
                {
                    if (Data.attributes.stamina != 0)
                    {
                        if (Data.addition_attributes.stamina == 0)
                        {
                            return
                            HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.STAMINA) + " " + Data.attributes.stamina.ToString();
                        }
                        else
                        {
                            return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.STAMINA) + " " + Data.attributes.stamina.ToString() + " (+" + Data.addition_attributes.stamina + ")";

                        }
                    }
                    else
                    {
                        // This is reached only when all four base stats are zero, and in that case
                        // any bonus values are ignored.
                        return string.Empty;
                    }
                }
            }
        }
    }

    //방클릭시에 뜨는 모든 스텟 정보, 캐릭터의 \n이 적용안됨.
    public string GetAllStateInfo(PItem_Data Data)
    {
        string sStateInfo = string.Empty;
        // A line with no bonus gets trailing spaces in place of " (+n)" before its newline.
        if (Data.addition_attributes.attack == 0)
        {
            sStateInfo += HConfigMng.I.GetMultiLanguageText( E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,  (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString() + "       \n";
        }
        else
        {
            sStateInfo += HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString() +  " (+" + Data.addition_attributes.attack + ")\n";
        }

        if (Data.addition_attributes.defence == 0)
        {
            sStateInfo += HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString() + "       \n";
        }
        else
        {
            sStateInfo += HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString() + " (+" + Data.addition_attributes.defence + ")\n";
        }

        if (Data.addition_attributes.range == 0)
        {
            sStateInfo += HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString() + "       \n";
        }
        else
        {
            sStateInfo += HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString() + " (+" + Data.addition_attributes.range + ")\n";
        }

        if (Data.addition_attributes.stamina == 0)
        {
            // Stamina comes last and has no newline, so the text ends with either the padding
            // spaces or ")".
            sStateInfo += HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, (int)E_CharacterSupportText.STAMINA) + " " + Data.attributes.stamina.ToString() + "       ";
        }
        else
        {
            sStateInfo += HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, (int)E_CharacterSupportText.STAMINA) + " " + Data.attributes.stamina.ToString() + " (+" + Data.addition_attributes.stamina + ")";
        }

        return sStateInfo;
    }


    /// <summary>
    /// Recomputes the countdown from the user table, which may restart it if there are still fewer
    /// than five tickets, and then broadcasts OnSetTicketMessage.
    /// </summary>
    void OnTicketTimeUpdateSuccess()
    {
        CalcTicketUpdate();
        I.SendResponseMessage("OnSetTicketMessage");
    }

    /// <summary>
    /// Shows a popup with an OK button and sends a failure log entry with the user id and this
    /// method's name.
    /// </summary>
    void OnTicketTimeUpdateFail()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HCommon_Exit3Btn", new Vector3(0, 0, -5.0f), 26, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
        I.AuthenticationRequest.SendLogFail(Mng.I.MeUserInfo.UserTable.user.ToString(), "OnTicketTimeUpdateFail() [HEtcMng.cs]");
    }

    /// <summary>
    /// Shows a popup with an OK button only; unlike the fail handler, nothing is logged to the
    /// server.
    /// </summary>
    void OnTicketTimeUpdateError()
    {
        HPrefabMng.I.CreateMessagePopupPrefab("HGotoFirstScene", new Vector3(0, 0, -5.0f), 1, 27, false, E_H_POPUPWINDOWTYPE.E_OK);
    }

    /// <summary>
    /// Formats the stat chosen by nEnchantType for the inventory item in slotnum: 1 attack, 2
    /// defence, 3 stamina, 4 range. This order differs from GetStateInfo and GetAllStateInfo. The
    /// bonus suffix appears only when the addition is non-zero.
    /// </summary>
    public string GetEncnantTypeAndValue(byte slotnum)
    {//강화 아이템을 원하는아이템에 강화하기 클릭시 기존 값을 보여주기위함
        string sState = string.Empty;
        // The lookup happens before the switch, so a slot missing from InvenItemDic throws
        // KeyNotFoundException even when nEnchantType would return an empty string.
        PItem_Data Data = Mng.I.MeUserInfo.UserTable.InvenItemDic[slotnum];

        switch(nEnchantType)
        {
            case 1:
                {
                    if (Data.addition_attributes.attack == 0)
                    {
                        return
                          HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.ATTACK) + " " +
                                                                                    Data.attributes.attack.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.ATTACK) + " " +
                                                                Data.attributes.attack.ToString() + " (+" + Data.addition_attributes.attack + ")";
                    }
                }
            case 2:
                {
                    if (Data.addition_attributes.defence == 0)
                    {
                            return
                              HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.DEFENCE) + " " +
                                                                            Data.attributes.defence.ToString();
                    }
                    else
                    {
                            return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.DEFENCE) + " " +
                                                                Data.attributes.defence.ToString() + " (+" + Data.addition_attributes.defence + ")";
                        }
                    }
            case 3:
                {
                    if (Data.addition_attributes.stamina == 0)
                    {
                        return
                              HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.STAMINA) + " " +
                                                                            Data.attributes.stamina.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.STAMINA) + " " +
                                                                Data.attributes.stamina.ToString() + " (+" + Data.addition_attributes.stamina + ")";
                    }
                }
            case 4:
                {
                    if (Data.addition_attributes.range == 0)
                    {
                            return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.RANGE) + " " +
                                                                                    Data.attributes.range.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.RANGE) + " " +
                                                                Data.attributes.range.ToString() + " (+" + Data.addition_attributes.range + ")";
                    }
                }
            default:
                return sState;
        }
        
    }

    //아이템 강화후 스텟 보여주기
    public string GetAfterEncnantTypeAndValue(byte slotnum)
    {//강화 아이템을 원하는아이템에 강화하기 클릭시 기존 값을 보여주기위함
        string sState = string.Empty;
        PItem_Data Data = Mng.I.MeUserInfo.UserTable.InvenItemDic[slotnum];
        
        switch(nEnchantType)
        {
            case 1:
                {
                    if(Data.addition_attributes.attack== 0)
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,                   
                                                                                (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString();


                    }
                    else
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString() +
                                                                                    " (+" + (Data.addition_attributes.attack - HEtcMng.I.nEnchantValue) + ")";
                    }

                }
            case 2:
                {
                    if (Data.addition_attributes.defence == 0)
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString();


                    }
                    else
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString() +
                                                                                    " (+" + (Data.addition_attributes.defence - HEtcMng.I.nEnchantValue) + ")";
                    }
                }
            case 3:
                {
                    if (Data.addition_attributes.stamina == 0)
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.STAMINA) + " " + Data.attributes.stamina.ToString();
                    }
                    else
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.STAMINA) + " " + Data.attributes.stamina.ToString() +
                                                                                    " (+" + (Data.addition_attributes.stamina - HEtcMng.I.nEnchantValue) + ")";
                    }
                }
            case 4:
                {
                    if (Data.addition_attributes.range == 0)
                    {
                        return
                               HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString();


                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString() +
                                                                                    " (+" + (Data.addition_attributes.range - HEtcMng.I.nEnchantValue) + ")";
                    }
                }
            default:
                return sState;
        }

    }

    /// <summary>
    /// Does the same as the slot-based overload but takes the accessory data directly, so there is
    /// no dictionary lookup. Data is only read when nEnchantType is between 1 and 4.
    /// </summary>
    public string GetEncnantTypeAndValue(PAcc_Data Data)
    {//강화 아이템을 원하는아이템에 강화하기 클릭시 기존 값을 보여주기위함
        string sState = string.Empty;

        switch (nEnchantType)
        {
            case 1:
                {
                    if (Data.addition_attributes.attack == 0)
                    {
                        return
                          HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.ATTACK) + " " +
                                                                                    Data.attributes.attack.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.ATTACK) + " " +
                                                                Data.attributes.attack.ToString() + " (+" + Data.addition_attributes.attack + ")";
                    }
                }
            case 2:
                {
                    if (Data.addition_attributes.defence == 0)
                    {
                        return
                          HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.DEFENCE) + " " +
                                                                            Data.attributes.defence.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.DEFENCE) + " " +
                                                                Data.attributes.defence.ToString() + " (+" + Data.addition_attributes.defence + ")";
                    }
                }
            case 3:
                {
                    if (Data.addition_attributes.stamina == 0)
                    {
                        return
                          HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.STAMINA) + " " +
                                                                            Data.attributes.stamina.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.STAMINA) + " " +
                                                                Data.attributes.stamina.ToString() + " (+" + Data.addition_attributes.stamina + ")";
                    }
                }
            case 4:
                {
                    if (Data.addition_attributes.range == 0)
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.RANGE) + " " +
                                                                                    Data.attributes.range.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                (int)E_CharacterSupportText.RANGE) + " " +
                                                                Data.attributes.range.ToString() + " (+" + Data.addition_attributes.range + ")";
                    }
                }
            default:
                return sState;
        }

    }

    /// <summary>
    /// Accessory version of the slot-based After method, using the same bonus rule of addition
    /// minus nEnchantValue.
    /// </summary>
    public string GetAfterEncnantTypeAndValue(PAcc_Data Data)
    {//강화 아이템을 원하는아이템에 강화하기 클릭시 기존 값을 보여주기위함
        string sState = string.Empty;

        switch (nEnchantType)
        {
            case 1:
                {
                    if (Data.addition_attributes.attack == 0)
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString();


                    }
                    else
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.ATTACK) + " " + Data.attributes.attack.ToString() +
                                                                                    " (+" + (Data.addition_attributes.attack - HEtcMng.I.nEnchantValue) + ")";
                    }

                }
            case 2:
                {
                    if (Data.addition_attributes.defence == 0)
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString();


                    }
                    else
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.DEFENCE) + " " + Data.attributes.defence.ToString() +
                                                                                    " (+" + (Data.addition_attributes.defence - HEtcMng.I.nEnchantValue) + ")";
                    }
                }
            case 3:
                {
                    if (Data.addition_attributes.stamina == 0)
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.STAMINA) + " " + Data.attributes.stamina.ToString();
                    }
                    else
                    {
                        return
                                    HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.STAMINA) + " " +
                                                                                Data.attributes.stamina.ToString() +
                                                                                    " (+" + (Data.addition_attributes.stamina - HEtcMng.I.nEnchantValue) + ")";
                    }
                }
            case 4:
                {
                    if (Data.addition_attributes.range == 0)
                    {
                        return
                               HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString();
                    }
                    else
                    {
                        return
                                HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT,
                                                                                (int)E_CharacterSupportText.RANGE) + " " + Data.attributes.range.ToString() +
                                                                                    " (+" + (Data.addition_attributes.range - HEtcMng.I.nEnchantValue) + ")";
                    }
                }
            default:
                return sState;
        }

    }

    /// <summary>
    /// Returns true as soon as one unread mail is found in MailAlrimeeList. It returns false for an
    /// empty list or when every entry is read.
    /// </summary>
    public bool MailAlrimeeListSpriteOnOffCheck()
    {
        if(Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Count == 0)
        {
            return false;
        }

        foreach (PMailbox_Data Data in Mng.I.MeUserInfo.UserTable.MailAlrimeeList.Values)
        {
            if(Data.read == false)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs the same unread check over MailStorageList.
    /// </summary>
    public bool MailStorageListSpriteOnOffCheck()
    {
        if (Mng.I.MeUserInfo.UserTable.MailStorageList.Count == 0)
        {
            return false;
        }

        foreach (PMailbox_Data Data in Mng.I.MeUserInfo.UserTable.MailStorageList.Values)
        {
            if (Data.read == false)
            {
                return true;
            }
        }

        return false;
    }



    /// <summary>
    /// Sends a logout with the user id through the singleton's AuthenticationRequest, but only when
    /// Mng.I is not null.
    /// </summary>
    void OnApplicationQuit()  //게임앱이 종료될때
    {
		if (Mng.I != null) {
			I.AuthenticationRequest.SendLogout(Mng.I.MeUserInfo.UserTable.user.ToString());
		}
    }

}	

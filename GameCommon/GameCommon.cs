/*
 * Shared declarations for the client–server game: a base address with relative endpoint paths,
 * string keys for player and room properties, byte operation and event codes, a numbered enum of
 * response outcomes, and plain records for accounts, characters, items, mail, rankings, logs and
 * configuration tables. No type here has behaviour beyond field initializers and one empty
 * constructor. PTypes_Data gathers the catalogue records into number-keyed dictionaries, sorted
 * lists and lists. PTypes_User does the same for one player's slots, inventory, friends, mail and
 * missions. Each collection starts empty, so a fresh container holds no null collections.
 */
using System;
using System.Collections.Generic;

namespace GameCommon
{
    /// <summary>
    /// Because every member is const, the values are copied into any referencing assembly at
    /// compile time, so editing a path here reaches other assemblies only after they are rebuilt.
    /// </summary>
    public class PGamePropertiesCode
    {
        /// <summary>
        /// The base value ends in a slash and each relative path below starts directly with its
        /// folder name, so joining base and path by concatenation yields one separator; a new path
        /// written with a leading slash would produce a double slash.
        /// </summary>
        public const string UrlPath = "http://203.0.113.1:26259/shootingfesta/";
        /// <summary>
        /// LogUrlPath holds exactly the same string as UrlPath, so anything built on either
        /// constant resolves to the same location until one of them is edited.
        /// </summary>
        public const string LogUrlPath = "http://203.0.113.1:26259/shootingfesta/"; // dev1 data
        // Authentication
        public const string Login = "authentication/authentication_login.php";
        /// <summary>
        /// Path names line up with outcome triples in PGameNetworkingMessage, for example Logout
        /// with OnLogoutOk, OnLogoutFail and OnLogoutError at 7, 8 and 9.
        /// </summary>
        public const string Logout = "authentication/authentication_logout.php";
        public const string Register = "authentication/authentication_register.php";
        public const string InfoAccount = "authentication/user_info_account.php";
        public const string InfoRefresh = "authentication/info_refresh.php";
        public const string MemberLeave = "authentication/authentication_member_leave.php";
        public const string GcmOnOff = "authentication/gcm_on_off.php";
        // Friend
        public const string FriendAddALL = "friend/friend_add_all.php";
        public const string FriendInfo = "friend/friend_info.php";
        public const string FriendSelect = "friend/friend_select.php";
        public const string FriendTicketSend = "friend/friend_ticket_send.php";
        /// <summary>
        /// The file name here is friend_invite_ticket.php, which is not derived from the constant's
        /// name, so trace server handlers by the string value rather than by FriendInvite.
        /// </summary>
        public const string FriendInvite = "friend/friend_invite_ticket.php";
        // Battle
        public const string BattleGameAI = "battle/battle_game_ai.php";
        public const string BattleGameStart = "battle/battle_game_start.php";
        public const string BattleGameFriendStart = "battle/battle_game_friend_start.php";
        public const string BattleGameResult = "battle/battle_game_result.php";
        public const string BattleGameSelect = "battle/battle_game_select.php";
        public const string BattleGameRanking = "battle/battle_game_ranking.php";
        /// <summary>
        /// These three paths sit under userbattle/ rather than battle/, even though they are
        /// grouped with the battle constants.
        /// </summary>
        public const string UserBattleGameStart = "userbattle/user_battle_game_start.php";
        public const string UserBattleGameConnect = "userbattle/user_battle_game_connect.php";
        public const string UserBattleGameResult = "userbattle/user_battle_game_result.php";

        // Adventure
        public const string AdventureStart = "adventure/adventure_game_start.php";
        public const string AdventureResult = "adventure/adventure_game_result.php";
        public const string AdventureRanking = "adventure/adventure_game_ranking.php";

        // Shop
        public const string ShopCharacterSkin = "info/character_skin_info.php";
        /// <summary>
        /// The first six constants in this group, ShopCharacterSkin through ShopAcc, point into
        /// info/ rather than shop/, so the group heading does not match their folder.
        /// </summary>
        public const string ShopCharacterLevel = "info/character_level_info.php";
        public const string ShopItemEnchant = "info/item_skill_enchant_info.php";
        public const string ShopCoinGemTicket = "info/coin_gem_ticket_info.php";
        public const string ShopAdvSkill = "info/advskill_info.php";
        public const string ShopAcc = "info/acc_info.php";
        public const string CoinBuy = "shop/shop_coin_buy.php";
        public const string TicketBuy = "shop/shop_ticket_buy.php";
        public const string GemBuy = "shop/shop_gem_buy.php";
        public const string AccMount = "shop/shop_acc_mount.php";
        public const string AccUnmount = "shop/shop_acc_unmount.php";
        public const string AccSale = "shop/shop_acc_sale.php";
        public const string AccEnchant = "shop/shop_acc_enchant.php";
        public const string AccInitEnchant = "shop/shop_acc_init_enchant.php";
        public const string ItemBuy = "shop/shop_item_buy.php";
        public const string ItemSale = "shop/shop_item_sale.php";
        public const string ItemSetBuy = "shop/shop_item_set_buy.php";
        public const string ItemUse = "shop/shop_item_use.php";
        public const string SkillBuy = "shop/shop_skill_buy.php";
        public const string SkillMount = "shop/shop_skill_mount.php";
        public const string SkillUnmount = "shop/shop_skill_unmount.php";
        public const string SkillSetBuy = "shop/shop_skill_set_buy.php";
        public const string CharacterBuy = "shop/shop_character_buy.php";
        /// <summary>
        /// CharacterChange and SkinChange live in shop/ but use basic_*.php file names instead of
        /// the shop_*.php pattern used by their neighbours.
        /// </summary>
        public const string CharacterChange = "shop/basic_character_change.php";
        public const string SkinBuy = "shop/shop_skin_buy.php";
        public const string SkinChange = "shop/basic_skin_change.php";

        // User
        public const string SlotAcc = "user/user_slot_acc.php";
        public const string SlotSkill = "user/user_slot_skill.php";
        public const string InvenItem = "user/user_inven_item.php";
        public const string TicketTimeUpdate = "user/ticket_time_update.php";
        public const string Attendance = "user/user_attendance.php";
        public const string SlotInvenAll = "user/user_slot_inven_all.php";
        public const string Mission = "user/user_mission.php";
        // Mail
        public const string MailAlrimeeImport = "mailbox/mail_alrimee_import.php";
        public const string MailStorageImport = "mailbox/mail_storage_import.php";
        public const string MailReceive = "mailbox/mail_receive.php";
        /// <summary>
        /// Mail paths come in Alrimee and Storage pairs for import and read, plus one
        /// MailAlrimeeSelect and one MailReceive that have no Storage counterpart.
        /// </summary>
        public const string MailAlrimeeSelect = "mailbox/mail_alrimee_select.php";
        public const string MailAlrimeeRead = "mailbox/mail_alrimee_read.php";
        public const string MailStorageRead = "mailbox/mail_storage_read.php";

        // Debug
        public const string DebugLog = "log/log.php";
        // OST
        public const string GoogleInApp = "verify/GoogleInAppVerifying.php";
        /// <summary>
        /// This path and the one above use mixed-case file names, unlike every other path here; on
        /// a case-sensitive web server the casing must match exactly.
        /// </summary>
        public const string AppleReceipt = "verify/AppleReceiptVerifying.php";

        //test
        public const string Test = "test/test.php";
    }
    // User Property Code
    public class PGameUserCode
    {
        /// <summary>
        /// Each value is identical to its own identifier, so these are string keys. Anything
        /// comparing keys sees the value, which means renaming a field without touching its string
        /// leaves the key unchanged.
        /// </summary>
        public const string nMaster = "nMaster";                        // 방장
        public const string eDir = "eDir";                              // Battle Dir S : Shout ( 쏘기 : 투명벽 ), M : Move ( 무빙벽 )
        /// <summary>
        /// The letters listed for this key and the two keys around it are conventions only; nothing
        /// in this file restricts the values stored under them.
        /// </summary>
        public const string eStartReadyBtnState = "eStartReadyBtnState";// S : Low, L : High, P : Punch ( 주먹 )
        public const string eTeamColor = "eTeamColor";                  // R : Red, W : White, B : Blue
        public const string nCharNum = "nCharNum";
        public const string nClass = "nClass";
        public const string nHp = "nHp";
        public const string fX = "fX";
        public const string fY = "fY";
        public const string fZ = "fZ";
        public const string nGameLoading = "nGameLoading";
        public const string sID = "sID";
        public const string sNickName = "sNickName";
        public const string nCallState = "nCallState";
        public const string nMotion = "nMotion";
        public const string fPower = "fPower";
        public const string fAngle = "fAngle";
        /// <summary>
        /// BoomPosX, BoomPosY and BoomPosZ lack the one-letter prefix that fX, fY and fZ carry, so
        /// a search based on prefixes will miss them, as it will MiniRoomPos.
        /// </summary>
        public const string BoomPosX = "BoomPosX";
        public const string BoomPosY = "BoomPosY";
        public const string BoomPosZ = "BoomPosZ";
        public const string MiniRoomPos = "MiniRoomPos";

        public const string nLevel = "nLevel";


        /// <summary>
        /// The seven ability keys correspond by name to the seven Int16 fields of PAttributes
        /// (defence, stamina, attack, range, jump, speed, hp), though they appear in a different
        /// order.
        /// </summary>
        public const string nAbilityDefence = "nAbilityDefence";
        public const string nAbilityStamina = "nAbilityStamina";
        public const string nAbilityAttack = "nAbilityAttack";
        public const string nAbilityRange = "nAbilityRange";
        public const string nAbilityJump = "nAbilityJump";
        public const string nAbilitySpeed = "nAbilitySpeed";
        public const string nAbilityHp = "nAbilityHp";

        public const string nRank = "nRank";

        /// <summary>
        /// nGameStartLoading is a separate key from nGameLoading above, so setting one does not set
        /// the other.
        /// </summary>
        public const string nGameStartLoading = "nGameStartLoading";
    }
    /// <summary>
    /// Unlike PGameUserCode, these values drop the field's leading letter: nMapNum stores under
    /// "MapNum", eOneTeam under "OneTeam", eTurnTime under "TurnTime" and eQuickFind under
    /// "QuickFind", so code that reads room properties by literal must use the values.
    /// </summary>
    public class PGameRoomCode
    {
        public const string nMapNum = "MapNum";                         // 맵 넘버
        public const string eOneTeam = "OneTeam";                       // One : One Team, Count : Two Team Count Team
        public const string eTurnTime = "TurnTime";                     // Game Turn Time
        /// <summary>
        /// Battle is the only room key whose field name and string value are the same.
        /// </summary>
        public const string Battle = "Battle";
        public const string eQuickFind = "QuickFind";

    }
    // Server <-> Client OperationCode
    // 쿨샷을 맞출 경우만 OP_GameCount RecevieGroup : All Team, eOnwTeam : false, bMasterClinetSend : false
    // OP_GameTurn all receivegroup TestRoom.cs참조, 오퍼레이션데이터에 저장한 total 시간을 참조바람.
    public class PGameOperationCode
    {
        /// <summary>
        /// Operation codes are bytes numbered 10 through 16. A new one must fit in 0–255 and take
        /// an unused number, because two constants with the same value cannot be told apart once
        /// sent.
        /// </summary>
        public const byte Test = 10;
        public const byte GameStart = 11;
        public const byte GameOver = 12;
        public const byte GameTurn = 13;
        public const byte GameCount = 14;
        public const byte StartTime = 15;
        /// <summary>
        /// TurnTime here is the byte 16, unrelated to the room key eTurnTime in PGameRoomCode even
        /// though the two names overlap.
        /// </summary>
        public const byte TurnTime = 16;    // 입장 시 룸프로퍼티 시간 추가.
    }
    // Server <-> Client EventCode
    public class PGameEventCode
    {
        /// <summary>
        /// Event codes are declared apart from operation codes; the single value 150 is well clear
        /// of the 10–16 operation range.
        /// </summary>
        public const byte Test = 150;
    }

    ////////////////////////////////////////////////////////
    // Game NetworkingMessage

    public enum PGameNetworkingMessage
    {
        // DemoParticipant
        OnGameStart = 0,
        /// <summary>
        /// Every member has an explicit value, and the values run without gaps from 0 to 230. A new
        /// member should take 231 or higher, because two members sharing a value compare equal, and
        /// a switch listing both as case labels will not compile.
        /// </summary>
        OnGameOver = 1,
        OnGameTurn = 2,
        OnGameCount = 3,

        // Authentication
        OnLoginOk = 4,
        /// <summary>
        /// Most operations use three consecutive values in the order success, fail, error, e.g.
        /// OnLoginOk 4, OnLoginFail 5, OnLoginError 6. The authentication group spells success as
        /// Ok, while later groups use Success.
        /// </summary>
        OnLoginFail = 5,
        OnLoginError = 6,
        OnLogoutOk = 7,
        OnLogoutFail = 8,
        OnLogoutError = 9,
        OnRegisterOk = 10,
        OnRegisterFail = 11,
        OnRegisterError = 12,
        OnUserInfoSuccess = 13,
        OnUserInfoFail = 14,
        OnUserInfoError = 15,
        OnInfoRefreshSuccess = 16,
        OnInfoRefreshFail = 17,
        OnInfoRefreshError = 18,
        OnMemberLeaveOk = 19,
        OnMemberLeaveFail = 20,
        OnMemberLeaveError = 21,
        OnGCMOnOffOk = 22,
        OnGCMOnOffFail = 23,
        OnGCMOnOffError = 24,
        /// <summary>
        /// OnVersionUpdate through OnNickFail (25–28) are single outcomes rather than triples,
        /// placed between the authentication triples and the friend group.
        /// </summary>
        OnVersionUpdate = 25,
        OnOverlapAccess = 26,   // 중복접속
        OnServerOff = 27,       // 서버정기점검
        OnNickFail = 28,       // 부적절 닉네임

        // Friend
        OnFriendAddALLSuccess = 29,
        /// <summary>
        /// The success member is spelled OnFriendAddALLSuccess with capital ALL, while fail and
        /// error use All, so these names must be written exactly as declared.
        /// </summary>
        OnFriendAddAllFail = 30,
        OnFriendAddAllError = 31,
        OnFriendInfoSuccess = 32,
        OnFriendInfoFail = 33,
        OnFriendInfoError = 34,
        OnFriendSelectSuccess = 35,
        OnFriendSelectFail = 36,
        OnFriendSelectError = 37,
        OnFriendTicketSendSuccess = 38,
        OnFriendTicketSendFail = 39,
        OnFriendTicketSendError = 40,

        /// <summary>
        /// In this triple the success member is OnFriendInviteSuccess, but fail and error carry an
        /// extra Send: OnFriendInviteSendFail 42 and OnFriendInviteSendError 43.
        /// </summary>
        OnFriendInviteSuccess = 41,
        OnFriendInviteSendFail = 42,
        OnFriendInviteSendError = 43,

        // Shop
        OnShopCharacterSkinSuccess = 44,
        OnShopCharacterSkinFail = 45,
        OnShopCharacterSkinError = 46,
        OnShopCharacterLevelSuccess = 47,
        OnShopCharacterLevelFail = 48,
        OnShopCharacterLevelError = 49,
        OnShopItemEnchantSuccess = 50,
        OnShopItemEnchantFail = 51,
        OnShopItemEnchantError = 52,
        OnShopCoinGemTicketSuccess = 53,
        OnShopCoinGemTicketFail = 54,
        OnShopCoinGemTicketError = 55,
        OnShopAdvSkillSuccess = 56,
        OnShopAdvSkillFail = 57,
        OnShopAdvSkillError = 58,
        OnShopAccSuccess = 59,
        OnShopAccFail = 60,
        OnShopAccError = 61,

        /// <summary>
        /// Purchase groups extend the triple with extra outcomes: coin buy runs 62–65 with NoCash,
        /// and skill buy runs 98–102 with both NoCash and InvenFull, so a handler may need four or
        /// five cases for one request.
        /// </summary>
        OnCoinBuySuccess = 62,
        OnCoinBuyFail = 63,
        OnCoinBuyError = 64,
        OnCoinBuyNoCash = 65,
        OnGemBuySuccess = 66,
        OnGemBuyFail = 67,
        OnGemBuyError = 68,
        /// <summary>
        /// Gem purchases have two triples, 66–68 for the general path and 69–71 for the iOS path.
        /// </summary>
        OnIosGemBuySuccess = 69,
        OnIosGemBuyFail = 70,
        OnIosGemBuyError = 71,
        OnTicketBuySuccess = 72,
        OnTicketBuyFail = 73,
        OnTicketBuyError = 74,
        OnTicketBuyNoCash = 75,
        OnSkinBuySuccess = 76,
        OnSkinBuyFail = 77,
        OnSkinBuyError = 78,
        OnSkinBuyNoCash = 79,
        OnAccSaleSuccess = 80,
        OnAccSaleFail = 81,
        OnAccSaleError = 82,
        OnAccMountSuccess = 83,
        OnAccMountFail = 84,
        OnAccMountError = 85,
        OnAccUnmountSuccess = 86,
        OnAccUnmountFail = 87,
        OnAccUnmountError = 88,
        OnAccUnmountInvenFull = 89,
        OnAccEnchantSuccess = 90,
        OnAccEnchantFail = 91,
        OnAccEnchantError = 92,
        /// <summary>
        /// Accessory enchant has five outcomes (90–94); StoneEmpty and MaxEnchant are distinct from
        /// the generic Fail at 91.
        /// </summary>
        OnAccEnchantStoneEmpty = 93,
        OnAccEnchantMaxEnchant = 94,
        OnAccInitEnchantSuccess = 95,
        OnAccInitEnchantFail = 96,
        OnAccInitEnchantError = 97,

        OnSkillBuySuccess = 98,
        OnSkillBuyFail = 99,
        OnSkillBuyError = 100,
        OnSkillBuyNoCash = 101,
        OnSkillBuyInvenFull = 102,
        OnSkillMountSuccess = 103,
        OnSkillMountFail = 104,
        OnSkillMountError = 105,
        /// <summary>
        /// Skill mount reports SlotFull (106), while unmount reports InvenFull (110), matching the
        /// direction in which the skill moves between slot and inventory.
        /// </summary>
        OnSkillMountSlotFull = 106,
        OnSkillUnmountSuccess = 107,
        OnSkillUnmountFail = 108,
        OnSkillUnmountError = 109,
        OnSkillUnmountInvenFull = 110,
        OnSkillSetBuySuccess = 111,
        OnSkillSetBuyFail = 112,
        OnSkillSetBuyError = 113,
        OnSkillSetBuyNoCash = 114,
        OnSkillSetBuyInvenFull = 115,
        OnItemBuySuccess = 116,
        OnItemBuyFail = 117,
        OnItemBuyError = 118,
        OnItemBuyNoCash = 119,
        OnItemBuyInvenFull = 120,
        OnItemSaleSuccess = 121,
        OnItemSaleFail = 122,
        OnItemSaleError = 123,
        OnItemSetBuySuccess = 124,
        OnItemSetBuyFail = 125,
        OnItemSetBuyError = 126,
        OnItemSetBuyNoCash = 127,
        OnItemSetBuyInvenFull = 128,
        OnItemUseSuccess = 129,
        OnItemUseFail = 130,
        OnItemUseError = 131,

        OnCharacterBuySuccess = 132,
        OnCharacterBuyFail = 133,
        OnCharacterBuyError = 134,
        OnCharacterBuyNoCash = 135,
        OnBasicCharacterChangeSuccess = 136,
        OnBasicCharacterChangeFail = 137,
        OnBasicCharacterChangeError = 138,
        OnBasicSkinChangeSuccess = 139,
        OnBasicSkinChangeFail = 140,
        OnBasicSkinChangeError = 141,

        OnSlotAccSuccess = 142,
        OnSlotAccFail = 143,
        OnSlotAccError = 144,
        OnSlotSkillSuccess = 145,
        OnSlotSkillFail = 146,
        OnSlotSkillError = 147,
        OnInvenItemSuccess = 148,
        OnInvenItemFail = 149,
        OnInvenItemError = 150,

        OnSlotInvenAllSuccess = 151,
        OnSlotInvenAllFail = 152,
        OnSlotInvenAllError = 153,

        OnTicketTimeUpdateSuccess = 154,
        OnTicketTimeUpdateFail = 155,
        OnTicketTimeUpdateError = 156,

        OnAttendanceSuccess = 157,
        OnAttendanceFail = 158,
        OnAttendanceError = 159,

        OnMissionSuccess = 160,
        OnMissionFail = 161,
        OnMissionError = 162,
        /// <summary>
        /// OnMissionComplete (163) is a fourth mission outcome that follows the regular triple.
        /// </summary>
        OnMissionComplete = 163,

        OnBattleGameAISuccess = 164,
        OnBattleGameAIFail = 165,
        OnBattleGameAIError = 166,

        OnBattleGameStartSuccess = 167,
        OnBattleGameStartFail = 168,
        OnBattleGameStartError = 169,

        OnBattleGameFriendStartSuccess = 170,
        OnBattleGameFriendStartFail = 171,
        OnBattleGameFriendStartError = 172,

        OnBattleGameResultSuccess = 173,
        OnBattleGameResultFail = 174,
        OnBattleGameResultError = 175,

        OnBattleGameSelectSuccess = 176,
        OnBattleGameSelectFail = 177,
        OnBattleGameSelectError = 178,

        OnBattleGameRankingSuccess = 179,
        OnBattleGameRankingFail = 180,
        OnBattleGameRankingError = 181,

        OnUserBattleGameStartSuccess = 182,
        OnUserBattleGameStartFail = 183,
        OnUserBattleGameStartError = 184,

        OnUserBattleGameResultSuccess = 185,
        OnUserBattleGameResultFail = 186,
        OnUserBattleGameResultError = 187,

        OnUserBattleGameConnectSuccess = 188,
        OnUserBattleGameConnectFail = 189,
        OnUserBattleGameConnectError = 190,

        OnAdventureStartSuccess = 191,
        OnAdventureStartFail = 192,
        OnAdventureStartError = 193,

        OnAdventureResultSuccess = 194,
        OnAdventureResultFail = 195,
        OnAdventureResultError = 196,

        OnAdventureRankingSuccess = 197,
        OnAdventureRankingFail = 198,
        OnAdventureRankingError = 199,

        OnMailAlrimeeImportSuccess = 200,
        OnMailAlrimeeImportFail = 201,
        OnMailAlrimeeImportError = 202,

        OnMailStorageImportSuccess = 203,
        OnMailStorageImportFail = 204,
        OnMailStorageImportError = 205,

        OnMailStorageUpdateSuccess = 206,
        OnMailStorageUpdateFail = 207,
        OnMailStorageUpdateError = 208,

        OnMailReceiveSuccess = 209,
        OnMailReceiveFail = 210,
        OnMailReceiveError = 211,
        /// <summary>
        /// OnMailReceiveInvenFull takes 212, so the OnMailAlrimeeSelect triple that follows starts
        /// at 213.
        /// </summary>
        OnMailReceiveInvenFull =212,

        OnMailAlrimeeSelectSuccess = 213,
        OnMailAlrimeeSelectFail = 214,
        OnMailAlrimeeSelectError = 215,

        OnMailStorageReadSuccess = 216,
        OnMailStorageReadFail = 217,
        OnMailStorageReadError = 218,

        OnMailAlrimeeReadSuccess = 219,
        OnMailAlrimeeReadFail = 220,
        OnMailAlrimeeReadError = 221,

        OnLogSuccess = 222,
        OnLogFail = 223,
        OnLogError = 224,

        OnGoogleInAppSuccess = 225,
        OnGoogleInAppFail = 226,
        OnGoogleInAppError = 227,

        OnAppleReceiptSuccess = 228,
        OnAppleReceiptFail = 229,
        /// <summary>
        /// OnAppleReceiptError is the highest value at 230.
        /// </summary>
        OnAppleReceiptError = 230,
    }
    ////////////////////////////////////////////////////////




    ////////////////////////////////////////////////////////
    // Client Types
    public struct PAttributes
    {
        /// <summary>
        /// All seven fields are Int16 (−32768 to 32767). C# arithmetic on them produces int, so
        /// storing a sum needs a cast, and in an unchecked context (short)(30000 + 5000) wraps to
        /// −30536. A new PAttributes() has every field at 0.
        /// </summary>
        public Int16 attack;
        public Int16 defence;
        public Int16 stamina;
        public Int16 range;
        public Int16 speed;
        public Int16 jump;
        public Int16 hp;
    }

    ////////////////////////////////////////////////////////
    public class PTypes_Account
    {
        public long index = 0;                          //index
        public string id;                               //아이디
        public string email;                            //이메일
        public string name;                             //이름
        public string nick;                             //닉네임
        public string deviceid;                         //기기id
        public string gcm;                              //푸시토큰
        public bool gcmonoff = false;                   //푸시 유무
        public byte attendance = 0;                     //출석여부
        public byte lastweekranking = 0;                //직전주 대결 랭킹
        /// <summary>
        /// The three DateTime fields have no initializer, so a new account holds DateTime.MinValue
        /// in each until it is assigned. DateTime and System.DateTime name the same type here
        /// because of using System.
        /// </summary>
        public DateTime accesstime;                      //접속시간
        public System.DateTime lastaccesstime;           //직전 접속시간
        public System.DateTime createaccount;            //가입날짜
        /// <summary>
        /// The empty constructor adds nothing: field initializers run before its body, so new
        /// PTypes_Account() gives index 0, gcmonoff false, both bytes 0 and all strings null.
        /// </summary>
        public PTypes_Account() {   }
    }

    public class PTypes_Character
    {
        public Int64 user = 0;                          //유저(DB)
        public Int16 character = 0;                     //캐릭터번호
        public String name;                             //캐릭터명
        public Int16 skin = 0;                          //스킨번호
        /// <summary>
        /// level is a Byte (0–255), while exp and nextexp are int; nothing here relates exp to
        /// nextexp or promotes the level.
        /// </summary>
        public Byte level = 0;                          //캐릭터 레벨
        public int exp = 0;                             //캐릭터 경험치
        public int nextexp = 0;                         //캐릭터 다음 레벨 경험치
        /// <summary>
        /// PAttributes is a struct, so var a = ch.attributes; a.attack = 5; leaves ch.attributes
        /// unchanged. Writing ch.attributes.attack = 5 works because attributes is a field;
        /// alternatively assign the modified copy back.
        /// </summary>
        public PAttributes attributes = new PAttributes();                  //캐릭터 능력치
        /// <summary>
        /// A second, independent PAttributes; nothing in this file adds it to attributes, so any
        /// combined total has to be computed by the caller.
        /// </summary>
        public PAttributes addition_attributes = new PAttributes();                  //캐릭터 능력치 취급
        public System.DateTime createaccount;           //생성 날짜
    }

    /// <summary>
    /// PTypes_Data uses this class for three collections (CharacterData, CharacterLevelData and
    /// SkinData), so one record shape describes characters, their level entries and their skins.
    /// </summary>
    public class PCharacter_Data
    {
        public short num = 0;                           //index
        public string name;                             //이름
        public short skin = 0;
        public int gemPrice = 0;
        public bool status = false;    
        public int expList = 0;
        public byte level = 0;
        public PAttributes attributes = new PAttributes();
        public string info;
        public string weaponname;
        public string weaponinfo;
        public string skininfo;
        public string skinname;
    }

    public class PAcc_Data
    {
        public short num = 0;                           //index
        public string name;                             //이름
        public short count = 0;
        public int coinPrice = 0;
        public bool status = false;
        public bool isSet = false;                      
        /// <summary>
        /// enchant and maxenchant are bytes (0–255), and nothing in the class keeps enchant at or
        /// below maxenchant.
        /// </summary>
        public byte enchant = 0;                        //강화도
        public byte maxenchant = 0;                     //최대강화도
        public short stonenum = 0;                      //강화석     
        public string stonename;                        //강화석이름
        public PAttributes attributes = new PAttributes();
        public PAttributes addition_attributes = new PAttributes(); //강화추가증가치
        public string info;
    }

    /// <summary>
    /// Backs SkillData and ItemData in PTypes_Data and the slot and inventory dictionaries in
    /// PTypes_User.
    /// </summary>
    public class PItem_Data
    {
        /// <summary>
        /// The slot field is not tied to the byte key of SlotSkillDic or InvenItemDic, so an item
        /// stored under key 2 can still carry slot 5 unless the code that fills both sets them
        /// alike.
        /// </summary>
        public byte slot = 0;
        public short num = 0;                           //index
        public string name;                             //이름
        public short count = 0;
        public int coinPrice = 0;
        public int gemPrice = 0;
        public string part;
        public bool isSet = false;
        public bool status = false;
        public byte enchant = 0;                        //강화도
        public byte maxenchant = 0;                     //최대강화도
        public short stonenum = 0;                      //강화석     
        public string stonename;                        //강화석이름     
        public PAttributes attributes = new PAttributes();
        public PAttributes addition_attributes = new PAttributes(); //강화추가증가치
        public string info;
    }
    // Store - Itunes Connect 에서 구매
    public class PStore_Data
    {
        public string productId;
        public int pack = 0;
        /// <summary>
        /// float keeps about seven significant digits, so a price such as 0.1f is stored as roughly
        /// 0.100000001, and comparing prices with == can fail on values that look equal.
        /// </summary>
        public float cashPrice = 0f;
        public int gemPrice = 0;
        public bool status = false;
        /// <summary>
        /// bonus is a byte, limited to 0–255.
        /// </summary>
        public byte bonus = 0;
    }
    public class PRanking_Data
    {
        public Int64 index = 0;                 //계정
        public string fbid;                     //페이스북아이디               
        /// <summary>
        /// ranking (Int64) and rank (Byte) are separate fields; setting one leaves the other at its
        /// default of 0.
        /// </summary>
        public Int64 ranking = 0;
        public string nick;
        public Byte rank = 0;
        public Int16 character = 0;
        public string charactername;
        public byte level = 0;// 캐릭터 레벨
        public int score = 0;
        public Int16 acc = 0;
        public string accname;
        public Byte enchant = 0;

        public PAttributes attributes = new PAttributes();
        public PAttributes addition_attributes = new PAttributes(); //강화추가증가치
    }

    /// <summary>
    /// The same record backs the daily and weekly mission tables in PTypes_Data and the per-user
    /// MissionData, so count, maxcount, complete and missioncomplete all travel together between
    /// them.
    /// </summary>
    public class PMission_Data
    {
        public short num = 0;
        public string category;
        public string location;
        public string condition;
        public int count = 0;
        public int maxcount = 0;
        public int gemreward = 0;
        public int complete = 0;
        public string keyword;
        public int missioncomplete = 0;
    }

    //아래는 DB
    public class PMailbox_Data
    {
        public long index = 0;
        public long user = 0;
        public string msg;
        public long who = 0;//보내준사람
        public short character = 0; //보낸사람 캐릭터 넘버
        /// <summary>
        /// date has no initializer and stays DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime date;
        public short ticket = 0;
        /// <summary>
        /// Each instance gets its own four arrays of seven elements, all zero. Valid indexes are
        /// 0–6, and index 7 throws IndexOutOfRangeException. ticket, by contrast, is a single short
        /// rather than an array.
        /// </summary>
        public short[] item = new short[7];
        public short[] itemcnt = new short[7];
        public int[] coin = new int[7];
        public int[] gem = new int[7];
        public bool read = false;
    }

    // 강화 알고리즘에 사용
    public class PEnchance_Data
    {
        public short num = 0;
        public string name;
        /// <summary>
        /// min and max are bytes, and the class does not check that min ≤ max.
        /// </summary>
        public byte min = 0;
        public byte max = 0;
        public byte count = 0;
        public byte maxcount = 0;
    }

    public class PAttendance_Compensation
    {
        /// <summary>
        /// day is a byte; the list holding these records is a List, so a lookup by day is a linear
        /// scan.
        /// </summary>
        public byte day = 0;
        public short e_num = 0; //재화
        public short itemnum = 0; //재화보상
        public short count = 0;
    }
    public class PBuff_Data
    {
        public short num = 0;
        /// <summary>
        /// bufftime is a long, with no unit declared in this file.
        /// </summary>
        public long bufftime = 0;
    }
    public class PAdvSkill_Data
    {
        public short num = 0;
        public string name;
        public int coinprice = 0;
        public string info;
    }

    public class PReward_Data
    {
        /// <summary>
        /// The range bounds are longs, and nothing here checks that rankingmin ≤ rankingmax or that
        /// ranges in RewardAdvData and RewardBattleData do not overlap.
        /// </summary>
        public long rankingmin = 0;
        public long rankingmax = 0;
        public short e_num = 0; //재화
        public short itemnum = 0; //재화보상
        public short count = 0;
    }

    /// <summary>
    /// This one class fills seven drop lists in PTypes_Data plus AdventureDropReward in
    /// PTypes_User.
    /// </summary>
    public class PDropReward_Data
    {      
        public short itemnummin = 0;
        public short itemnummax = 0;
        public short e_num = 0; //재화
        public short itemnum = 0; //재화보상
        public short count = 0;
        /// <summary>
        /// probability is a plain int; its scale is not declared here.
        /// </summary>
        public int probability = 0;
    }

    /// <summary>
    /// Shared by RankPotionData and RankingPotionData in PTypes_Data.
    /// </summary>
    public class PPoint_Data
    {
        public int rank = 0;
        public int min = 0;
        public int max = 0;
        public int point = 0;
    }

    public class PPotion_Data
    {
        public short num = 0;
        public string name;
        public int count = 0;
    }

    //refrasedb
    public class PNotice_Data
    {
        /// <summary>
        /// The notice, popup, banner, boost and event item records share index, startdate, enddate,
        /// dayofweek and status. dayofweek is an int with no mapping to System.DayOfWeek declared
        /// here.
        /// </summary>
        public long index = 0;
        public System.DateTime startdate;
        public System.DateTime enddate;
        public string msg;
        public int dayofweek = 0;
        public bool status = false;
    }
    public class PPopup_Data
    {
        public long index = 0;
        public System.DateTime startdate;
        public System.DateTime enddate;
        public string url;
        public string link;
        public int dayofweek = 0;
        public bool status = false;
    }
    public class PBanner_Data
    {
        public long index = 0;
        public System.DateTime startdate;
        public System.DateTime enddate;
        public string url;
        /// <summary>
        /// Banners carry two URL fields, url and url2, where popups carry only url.
        /// </summary>
        public string url2;
        public string link;
        public int dayofweek = 0;
        public bool status = false;
    }
    public class PEventBoost_Data
    {
        public long index = 0;
        public System.DateTime startdate;
        public System.DateTime enddate;
        public int exp = 0;
        public int coin = 0;
        public int drop = 0;
        public int dayofweek = 0;
        public bool status = false;
    }
    public class PVersion_Data
    {
        /// <summary>
        /// Versions are strings, so an ordinal comparison compares character by character: "1.10"
        /// vs "1.9" differs at index 2, where '1' &lt; '9', so "1.10" sorts first. A numeric check
        /// needs parsing, for example into System.Version.
        /// </summary>
        public string androidversion;
        public string androidversioncode;
        public string iosversion;
        public string playstore;
        public string appstore;
    }
    public class PRank_Data
    {
        public byte rankmark = 0;
        public byte level = 0;
        public int exp = 0;
    }
    public class PEventItem_Data
    {
        public long index = 0;
        public System.DateTime startdate;
        public System.DateTime enddate;
        public System.DateTime starttime;
        public System.DateTime endtime;
        /// <summary>
        /// Two field declarations share this line; dayofweek and status have the same roles as in
        /// the other event records.
        /// </summary>
        public int dayofweek = 0; public bool status = false;

        /// <summary>
        /// These five arrays have six elements, one fewer than PMailbox_Data's seven, and include a
        /// ticket array where the mailbox has a single ticket. Copying slot by slot into a mailbox
        /// fits indexes 0–5, but copying back loses index 6.
        /// </summary>
        public short[] item = new short[6]; 
        public short[] itemcnt = new short[6]; 
        public int[] coin = new int[6]; 
        public int[] gem = new int[6];
        public int[] ticket = new int[6];
    }


    public class PLog_Data
    {
        public long index = 0;
        public System.DateTime date;
        public string action;
        public string ip;
        public string agent;
        public long user = 0;
        public string nick;
        public string log;
    }
    public class PLogVerify_Data
    {
        public long index = 0;
        public System.DateTime date;
        public string action;
        public string ip;
        public string agent;
        public long user = 0;
        public string nick;
        /// <summary>
        /// Unlike PLog_Data, this record replaces the free-text log field with productid and
        /// orderid.
        /// </summary>
        public string productid;
        public string orderid;
    }
    public class PLogGm_Data
    {
        public long index = 0;
        public System.DateTime date;
        public string action;
        public long user = 0;
        /// <summary>
        /// GM log entries store the acting gm and procedure as strings and have no ip or agent
        /// fields.
        /// </summary>
        public string gm;
        public string procedure;
        public string log;
    }
    public class PGameRanking_Data
    {
        /// <summary>
        /// index is an Int64 here, while the fbid field in PRanking_Data is a string, so values
        /// cannot move between them without conversion.
        /// </summary>
        public Int64 index = 0;                 //fbid
        public Int64 ranking = 0;
        public int score = 0;
        public string nick;
        public string name;
    }
    ////////////////////////////////////////////////////////
    // 게임 정보
    public class PTypes_Data
    {
        /// <summary>
        /// Dictionary lookups by indexer throw KeyNotFoundException for a missing number, and Add
        /// throws ArgumentException on a duplicate key while indexer assignment overwrites. Use
        /// TryGetValue when an entry may be absent.
        /// </summary>
        public Dictionary<short, PCharacter_Data> CharacterData = new Dictionary<short, PCharacter_Data>();  //character                                   
        /// <summary>
        /// A List rather than a dictionary, so several entries with the same character number can
        /// coexist, and finding one is a linear scan.
        /// </summary>
        public List<PCharacter_Data> CharacterLevelData = new List<PCharacter_Data>();  //character  levelup
        public Dictionary<short, PCharacter_Data> SkinData = new Dictionary<short, PCharacter_Data>();  //character skin 

        public Dictionary<short, PAcc_Data> AccData = new Dictionary<short, PAcc_Data>(); //악세사리
        public Dictionary<short, PItem_Data> SkillData = new Dictionary<short, PItem_Data>(); //스킬
        public Dictionary<short, PItem_Data> ItemData = new Dictionary<short, PItem_Data>(); //아이템
        /// <summary>
        /// The three store tables are keyed by int, while the character, accessory, skill and item
        /// tables above use short.
        /// </summary>
        public Dictionary<int, PStore_Data> TicketData = new Dictionary<int, PStore_Data>(); //티켓
        public Dictionary<int, PStore_Data> GemData = new Dictionary<int, PStore_Data>(); //젬
        public Dictionary<int, PStore_Data> CoinData = new Dictionary<int, PStore_Data>(); //코인      
        public List<PRank_Data> RankData = new List<PRank_Data>();


        public Dictionary<short, PEnchance_Data> EnchantData = new Dictionary<short, PEnchance_Data>(); //강화정보

        public Dictionary<short, PMission_Data> MissionDailyData = new Dictionary<short, PMission_Data>();  // 데일리           
        public Dictionary<short, PMission_Data> MissionWeeklyData = new Dictionary<short, PMission_Data>(); // 위클리 


        public List<PAttendance_Compensation> AttendanceCompensationData = new List<PAttendance_Compensation>(); //출석보상

        public List<PReward_Data> RewardAdvData = new List<PReward_Data>(); //주간 랭킹 아이템 보상
        public List<PReward_Data> RewardBattleData = new List<PReward_Data>(); //주간 대결 랭킹 아이템 보상
        public List<PAdvSkill_Data> AdvSkillData = new List<PAdvSkill_Data>(); //어드벤처 스킬.

        public List<PDropReward_Data> DropRewardData = new List<PDropReward_Data>(); //보상목록.
        public List<PDropReward_Data> DropCoinData = new List<PDropReward_Data>();//보상목록 코인
        public List<PDropReward_Data> DropGemData = new List<PDropReward_Data>();//보상목록 젬
        public List<PDropReward_Data> DropItemData = new List<PDropReward_Data>();//보상목록 아이템
        public List<PDropReward_Data> DropItemAccData = new List<PDropReward_Data>();//보상목록  악세사리
        public List<PDropReward_Data> DropItemEnchantData = new List<PDropReward_Data>();//보상목록 강화석 
        public List<PDropReward_Data> DropItemPotionData = new List<PDropReward_Data>();//보상목록 물약

        public List<PPoint_Data> RankPotionData = new List<PPoint_Data>(); //랭크 물약 
        public List<PPoint_Data> RankingPotionData = new List<PPoint_Data>(); //랭킹 물약
        public List<PPotion_Data> PotionData = new List<PPotion_Data>();//물약      

        public List<PNotice_Data> NoticeData = new List<PNotice_Data>();
        public List<PPopup_Data> PopupData = new List<PPopup_Data>();
        public List<PBanner_Data> BannerData = new List<PBanner_Data>();
        public List<PEventBoost_Data> EventBoostData = new List<PEventBoost_Data>(); //보상목록.

        public List<PEventItem_Data> EventItemData = new List<PEventItem_Data>(); //이벤트아이템


        /// <summary>
        /// SortedList keeps keys in ascending order. Appending increasing keys is cheap, but
        /// inserting a key below the current largest shifts later entries, which costs O(n) per
        /// insert.
        /// </summary>
        public SortedList<long, PLog_Data> LogData = new SortedList<long, PLog_Data>();
        public SortedList<long, PLogVerify_Data> LogVerifyData = new SortedList<long, PLogVerify_Data>();//구매수정
        public SortedList<long, PLogGm_Data> LogGmData = new SortedList<long, PLogGm_Data>();

        /// <summary>
        /// List&lt;string&gt;.Contains uses the default string equality, which is ordinal and
        /// case-sensitive, and it scans the whole list, so "Abc" does not match "abc".
        /// </summary>
        public List<string> FilterData = new List<string>();




        /// <summary>
        /// Both ranking lists hold the same record type and are independent; sorting or trimming
        /// one leaves the other untouched.
        /// </summary>
        public List<PGameRanking_Data> BattleGameRanking = new List<PGameRanking_Data>();
        public List<PGameRanking_Data> PuzzleGameRanking = new List<PGameRanking_Data>();

    }

    ////////////////////////////////////////////////////////
    /// 친구 정보 [ 랭킹 정보 ]
    /// 해당 친구 | 친구 랭킹
    public class PTypes_Friend
    {
        public Int64 index = 0;//인덱스      
        public string fbid;                       //페이스북아이디

        public string name;
        public string nick;
        public Byte rank = 0;
        public Int16 character = 0;
        public string charactername;
        public byte level = 0;

        public Int64 battleRanking = 0;
        public int battleScore = 0;
        public Int64 adventureRanking = 0;
        public int adventureScore = 0;
        public Int16 acc = 0;
        public string accname;
        public Byte enchant = 0;

        public PAttributes attributes = new PAttributes();
        public PAttributes addition_attributes = new PAttributes(); //강화추가증가치
        public System.DateTime addtime;
        /// <summary>
        /// Ticket and match timing are each stored twice, once as a long and once as a DateTime,
        /// and nothing here keeps each pair consistent.
        /// </summary>
        public long tickettime = 0;
        public System.DateTime ticketdate;
        public long matchtime = 0;
        public System.DateTime matchdate;
    }

    ////////////////////////////////////////////////////////
    /// 유저 정보
    public class PTypes_User
    {
        public Int64 user = 0;
        public string nick;
        public Byte rank = 0;
        public int rankExp = 0;
        public int nextexp = 0;
        public int score = 0;// 대결랭킹 점수 
        public int adventurescore = 0;//어드벤처랭킹 점수
        public Int64 adventureRanking = 0;
        public Int16 character = 0; //장착한캐릭터
        /// <summary>
        /// coin and gem are Int32, with a maximum of 2,147,483,647; in an unchecked context, adding
        /// 1 to that value wraps to −2,147,483,648.
        /// </summary>
        public Int32 coin = 0;
        public Int32 gem = 0;
        /// <summary>
        /// The win and loss counters are Int16, so they top out at 32767, while the game-count
        /// fields below are Int32.
        /// </summary>
        public Int16 battlewin = 0;//우승횟수  
        public Int16 battlelose = 0;//패배횟수  //친구대결혹은랜덤대결이긴경우
        public Int16 userbattlewin = 0;//우승횟수  
        public Int16 userbattlelose = 0;//패배횟수  //친구대결혹은랜덤대결이긴경우
        public Int32 battlegame = 0;//대결게임 판수  
        public Int32 userbattlegame = 0;//유저대결게임 판수  
        public Int32 adventuregame = 0;//모험게임 판수
        public Int32 successivewin = 0;// 연승도          
        public Byte iteminvenNum = 0;
        public bool attendance = false;//출첵유무
        public byte attendancecount = 0; //출석보상받은횟수
        public Int64 ranking = 0;
        public Int16 ticket = 0;
        public Int64 tickettime = 0;
        public System.DateTime ticketdate;
        public Int16 buffnum = 0;
        public string buffname;
        public int buffcount = 0;
        /// <summary>
        /// SortedDictionary enumerates in ascending key order, so skills come out by slot number 0
        /// to 255 whatever the insertion order.
        /// </summary>
        public SortedDictionary<byte, PItem_Data> SlotSkillDic = new SortedDictionary<byte, PItem_Data>(); //장착스킬목록
        /// <summary>
        /// A new user holds an empty PAcc_Data (num 0) rather than null, so "nothing equipped"
        /// cannot be detected by a null check unless other code assigns null.
        /// </summary>
        public PAcc_Data SlotAcc = new PAcc_Data(); //장착악세사리
        public SortedDictionary<byte, PItem_Data> InvenItemDic = new SortedDictionary<byte, PItem_Data>(); //보유아템목록      
        /// <summary>
        /// Int16 and short are the same type, so the declared and constructed types match;
        /// CharacterDic and SkinDic are separate dictionaries even when their keys coincide.
        /// </summary>
        public SortedDictionary<Int16, PTypes_Character> CharacterDic = new SortedDictionary<short, PTypes_Character>();//spritedb
        public SortedDictionary<Int16, PTypes_Character> SkinDic = new SortedDictionary<short, PTypes_Character>();//spritedb-skin- 캐릭터와 겹침.
        /// <summary>
        /// String keys in a SortedList use Comparer&lt;string&gt;.Default, which is
        /// culture-sensitive, so numeric strings sort as text: "10" comes before "9". Add with an
        /// existing key throws ArgumentException.
        /// </summary>
        public SortedList<string, PTypes_Friend> FriendList = new SortedList<string, PTypes_Friend>();//0 이라는 인덱스는 제공 할수 없으므로 오류남. 
        /// <summary>
        /// Ai is created up front as an empty PTypes_Friend, so it is never null on a fresh user.
        /// </summary>
        public PTypes_Friend Ai = new PTypes_Friend();
        /// <summary>
        /// The two mail lists use different key types, int for MailAlrimeeList and long for
        /// MailStorageList, so a key taken from one may need conversion before it is used with the
        /// other.
        /// </summary>
        public SortedList<int, PMailbox_Data> MailAlrimeeList = new SortedList<int, PMailbox_Data>();
        public SortedList<long, PMailbox_Data> MailStorageList = new SortedList<long, PMailbox_Data>();
        public SortedList<long, PRanking_Data> BattleRanking = new SortedList<long, PRanking_Data>();
        /// <summary>
        /// AdventureRanking is keyed by string and holds PTypes_Friend, while BattleRanking above
        /// is keyed by long and holds PRanking_Data, so the two rankings cannot share lookup code
        /// unchanged.
        /// </summary>
        public SortedList<string, PTypes_Friend> AdventureRanking = new SortedList<string, PTypes_Friend>();
        public Dictionary<Int16, PMission_Data> MissionData = new Dictionary<Int16, PMission_Data>(); //유저 미션 정보
        public List<PDropReward_Data> AdventureDropReward = new List<PDropReward_Data>(); //보상목록.
    }

    /// <summary>
    /// Fail is 0, so default(PRetmsg) and any unassigned PRetmsg field read as Fail. Empty and
    /// Overlap are negative, and casting an unlisted int such as 5 to PRetmsg throws nothing;
    /// Enum.IsDefined detects such values.
    /// </summary>
    public enum PRetmsg
    {
        Fail = 0,
        Empty = -1,
        Overlap = -2,
    }
}

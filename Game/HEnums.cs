/// <summary>
/// Each ratio value is its width and height digits written side by side, for example 16:9 is 169
/// and 1024x600 is 1024600; 0 is the fallback for any other ratio.
/// </summary>
public enum AspectRatio
{
	Aspect4by3 = 43,
	Aspect5by4 = 54,
	Aspect16by9 = 169,
	Aspect16by10 = 1610,
	Aspect3by2 = 32,
	AspectCustom1280x752 = 1280752,
	AspectCustom1024x600 = 1024600,
	AspectCustom800x480 = 800480,
	AspectOthers = 0,
}
public enum E_BGM_GAME
{
	E_BGM_ROOM = 0,
	E_BGM_MAP0,
	E_BGM_MAP1,
	E_BGM_MAP2,
	E_BGM_MAP3,
	E_BGM_MAP4,
	E_BGM_MAP5,
	E_BGM_MAX,
	ROOM = E_BGM_ROOM,
	FIRST = E_BGM_MAP0,
	SECOND = E_BGM_MAP1,
	THIRD = E_BGM_MAP2,
	FOURTH = E_BGM_MAP3,
	FIFTH = E_BGM_MAP4,
	SIXTH = E_BGM_MAP5
}
public enum E_CHARACTER_NAME
{
	E_NARAE = 0,
	E_DOLF,
	E_SELEN,
	E_JENNY,
	E_ARUCARD,
	E_MAX
}
public enum E_CHAR_KEY_STATE
{
	E_CH_KEY_LEFT = 0,
	E_CH_KEY_RIGHT,
	E_CH_KEY_AIM,
	E_CH_KEY_JUMP,
	E_CH_KEY_FALL,
	E_CH_KEY_SHOT,
	E_CH_KEY_DIE,
	E_CH_KEY_SPECIAL_FIRE,
	E_CH_KEY_DAMAGE,
	E_CH_KEY_STUN,
	E_CH_KEY_SUDDENDAETH,
	E_CH_KEY_MAX
}
public enum E_CHAR_MOTION_STATE
{
	E_CH_STAND = 0,
	E_CH_WALK,
	E_CH_AIM,
	E_CH_JUMP,
	E_CH_FALL,
	E_CH_SHOT,
	E_CH_DIE,
	E_CH_SPECIAL_FIRE,
	E_CH_DAMAGE,
	E_CH_STUN,
	E_CH_SUDDENDAETH,
	E_CH_MAX
}
public enum E_CHRAGEMENU
{
	E_GOLD = 0,
	E_GEM,
}
public enum E_DIR
{
	E_LEFT = 0,
	E_RIGHT,
	E_UP,
	E_DOWN,
	E_MAX
}
public enum E_GAUGE_DIR
{
	E_ICREASE = 0,
	E_DECREASE,
	E_STUNICREASE,
	E_STOP,
}
/// <summary>
/// The number in each member name is only part of the name; the members themselves hold the values
/// 0 to 4.
/// </summary>
public enum E_HOLE
{
	E_HOLE_32 = 0,
	E_HOLE_58,
	E_HOLE_70,
	E_HOLE_82,
	E_HOLE_105,
	E_HOLE_MAX
}
public enum E_H_1_FACEBOOKLOGINSCENE
{
	E_FACEBOOK_LOGIN_SCENE = 0,
	E_MAX
}
public enum E_H_2_LOGINSCENE
{
	E_GAMESERVER_LOGIN_SCENE = 0,
	E_GAMESERVER_SUBSCRIBE_SCENE,
	E_MAX
}
/// <summary>
/// These scenes are 0-based in this order and E_MAX is the count; the lobby screens use
/// E_HUSERBATTLEROOMSCENE to reach the room scene.
/// </summary>
public enum E_H_3_LOBBYSCENE
{
	E_HMAINMENUSCENE = 0,
	E_HCHARSELSCENE,
	E_HMYROOMEQUIPSCENE,
	E_HBATTLEREADY1SCENE,
	E_HBATTLEREADY2SCENE,
	E_HMYROOMSHOPSCENE,
	E_HADVENTURESCENE,
	E_HADVREADYSCENE,
	E_HUSERBATTLELOBBY1SCENE,
	E_HUSERBATTLELOBBY2SCENE,
	E_HUSERBATTLEROOMSCENE,
	E_MAX
}
public enum E_H_4_LOADINGSCENE
{
	E_HLOADINGSCENE = 0,
	E_MAX
}
public enum E_H_COMMUNITYPOPUP
{
	E_FRIENDINFO = 0,
	E_FACEBOOKFRINDINFO,
	E_NONE,
	E_MAX
}
public enum E_H_EQUIP_ITEM_INVENTAP
{
	E_H_EQUIP_TAP = 0,
	E_H_ITEM_TAP,
	E_H_SKILL_TAP,
}
public enum E_H_FRIENDTYPE
{
	E_GAMESERVERUSERFRIEND = 0,
	E_FACEBOOKFRIEND,
}
public enum E_H_INVEN_SLOT
{
	E_H_SLOT = 0,
	E_H_INVEN,
}
public enum E_H_ITEM_SKILL_ACC_KIND
{
	E_ITEM = 0,
	E_SKILL,
	E_ACC,
	E_IDONTKNOW,
}
/// <summary>
/// GetMultiLanguageText takes a member of this enum, so inserting a member in the middle shifts the
/// value of every member after it.
/// </summary>
public enum E_H_MULTILANGUAGE_KIND
{
	E_CHARACTER = 0,
	E_CHARACTERSTROY,
	E_ATTACK_ITEM,
	E_DEFENSE_ITEM,
	E_MAP,
	E_MESSAGE,
	E_ETC,
	E_CHARACTERSUPPORT,
	E_CHARACTER_SPACE,
	E_RANKTEXT,
	E_RANKSTROY,
	E_CHARACTERSKINSTROY,
}
public enum E_H_POPUPWINDOWTYPE
{
	E_OK_CALCEL = 0,
	E_OK,
	E_CANCEL,
}
public enum E_H_POS
{
	E_LEFT_TOP = 0,
	E_RIGHT_TOP,
	E_LEFT_BOTTOM,
	E_RIGHT_BOTTOM,
}
/// <summary>
/// The lobby and room screens load their prefabs through E_ROOMSCENE.
/// </summary>
public enum E_H_RESOURCELOAD
{
	E_COMMON = 0,
	E_CURRENTSCENE,
	E_FACEBOOKLOGINSCENE,
	E_LOGINSCENE,
	E_LOBBYSCENE,
	E_LOADINGSCENE,
	E_GAMESCENE,
	E_RESULTSCENE,
	E_ADVENTUREREADYSCENE,
	E_ADVENTURESCENE,
	E_ROOMSCENE,
	E_GAMEROOMSCNEE,
}
public enum E_H_SKILL_ENCHANT_POTION_KIND
{
	E_SKILL = 0,
	E_ENCHANT,
	E_POTION,
	E_ALL,
}
public enum E_H_SLOTORINVEN
{
	E_SLOT = 0,
	E_INVEN,
}
public enum E_J_GAMEMODE
{
	E_J_GAMEMODE_BATTLE = 0,
	E_J_GAMEMODE_SINGLEPLAY = E_J_GAMEMODE_BATTLE,
	E_J_GAMEMODE_SINGLE = E_J_GAMEMODE_BATTLE,
	E_J_GAMEMODE_USERBATTLE,
	E_J_GAMEMODE_ADVENTURE,
	E_J_GAMEMODE_KART,
	E_MAX
}
/// <summary>
/// Stored in the room's "OneTeam" property: 0 each player for himself, 1 two teams. The other
/// names for the first are the ones the battle scripts use.
/// </summary>
public enum E_OT
{
	E_ONEPLAY = 0,
	E_SOLOPLAY = E_ONEPLAY,
	E_SINGLE = E_ONEPLAY,
	E_ONE = E_ONEPLAY,
	E_OT01 = E_ONEPLAY,
	E_USERPLAY = E_ONEPLAY,
	E_TEAMPLAY,
	E_MAX
}
public enum E_QF
{
	E_QUICK = 0,
	E_FIND,
	E_MAX
}
public enum E_STARTREADY
{
	E_NOREADY = 0,
	E_CLICKREADY,
	E_NOSTART,
	E_MAX
}
public enum E_PROTECTED_PUBLIC
{
	E_PUBLIC = 0,
	E_PROTECTED
}
public enum E_J_ROOMBTN
{
	E_J_ROOMBTN_START = 0,
	E_J_ROOMBTN_READY,
	E_J_ROOMBTN_CANCEL,
	E_MAX
}
public enum E_H_USERCHARSKINCHAR
{
	E_BASECHARACTER = 0,
	E_SKINCHARACTER
}
public enum E_TEAMCOLOR
{
	E_RED = 0,
	E_BLUE,
	E_WHITE,
	E_MAX
}
/// <summary>
/// The room's turn time, which is also each character's game mode. Turn by turn (one shot, 15
/// seconds a turn) is the default and answers to all of its names.
/// </summary>
public enum E_TT
{
	E_COUNT = 0,
	E_NOT_TIME = E_COUNT,
	E_INDIVIDUAL = E_COUNT,
	E_15SECOND = E_COUNT,
	E_TIME,
	E_10SEC,
	E_MAX
}
/// <summary>
/// Key and state numbers of a character, as in E_CHAR_KEY_STATE and E_CHAR_MOTION_STATE.
/// </summary>
public enum E_KEY
{
	E_KEY_JUMP = 3,
	E_KEY_FALL = 4,
	E_KEY_DIE = 6,
	E_KEY_DAMAGE = 8
}
public enum E_STATE
{
	E_AIM = 2
}
public enum STATETYPE
{
	DIE = 6
}
public enum E_CHARSTATE
{
	ENUM_STATE_HIT = 8
}
/// <summary>
/// Item numbers, the index into the item managers' cItemActive.
/// </summary>
public enum ItemEnum
{
	NONE = -1,
	NULL = 0,
	HEAL,
	POWERUP,
	MOVE,
	STHEAL,
	SCALEUP,
	HEAL_MISSILE,
	SUMMON,
	POISON_MISSILE,
	ICE_MISSILE,
	SHIELD,
	INVISIBLE,
	BLIND_MISSILE,
	MAX_ITEM
}
public enum ACTIVE
{
	GRAVITY = (int)ItemEnum.SHIELD,
	SPARTAN = (int)ItemEnum.INVISIBLE
}
public enum ITEM_EFFECT_CASE
{
	POISON = (int)ItemEnum.POISON_MISSILE,
	ICE = (int)ItemEnum.ICE_MISSILE
}
public enum ECharNum
{
	NARAE = 1000,
	DOLF = 1100,
	SELEN = 1200,
	JENNY = 1300,
	ARUCARD = 1400
}
public enum TouchPhaseEnum
{
	BEGAN = 0,
	MOVED,
	STATIONARY,
	ENDED,
	CANCELED
}
public enum E_J_5_GAMESCENE
{
	E_JGAMESCENE = 0,
	E_MAX
}
public enum E_J_6_RESULTSCENE
{
	E_JRESULTSCENE = 0,
	E_MAX
}
public enum E_J_SETINFOWHO
{
	E_J_SETINFOWHO_ME = 0,
	E_J_SETINFOWHO_AI,
	E_J_SETINFOWHO_SUPPORT,
	E_J_SETINFOWHO_USERBATTLE,
	E_MAX
}
public enum LanguageState
{
	ENG = 0,
	KOR,
}
public enum E_TEXT_GAME
{
	E_TEXT_START = 0,
	E_TURN_START = E_TEXT_START,
	E_TEXT_HERRYUP,
	E_SUDDEN_DEATH = E_TEXT_HERRYUP,
	E_TEXT_GAMEOVER,
	E_GAME_OVER_RESULT = E_TEXT_GAMEOVER,
}
/// <summary>
/// Popup lines: each value is its index in HConfigMng.MessageTextList, as its name's number says.
/// </summary>
public enum E_H_INFOMESSAGE_LINE
{
	E_INFOMESSAGE_LINE_01_SERVERNOTRESPONSING = 1,
	E_INFOMESSAGE_LINE_26_SYSTEMERROR = 26,
	E_INFOMESSAGE_LINE_27_RESTART = 27,
	E_INFOMESSAGE_LINE_41_TRYLATER = 41,
}
/// <summary>
/// First popup line (index in HConfigMng.MessageTextList): the same lines the other Fail (26),
/// Error (1) and inventory-full (19) popups use.
/// </summary>
public enum E_H_POPUPINFO
{
	E_ERROR_TEXT = 1,
	E_COMMON_INVENFULL = 19,
	E_RECONNECT = 26,
}
/// <summary>
/// Second popup line (index in HConfigMng.MessageTextList) shown with the HCommon_Exit3Btn popups.
/// </summary>
public enum E_H_POPUPTYPE
{
	E_EXIT_3BTN = 27,
}
/// <summary>
/// Index in HConfigMng's E_CHARACTERSUPPORT text list.
/// </summary>
public enum E_CharacterSupportText
{
	ATTACK = 0,
	DEFENCE,
	RANGE,
	STAMINA,
}
/// <summary>
/// Popup lines (index in HConfigMng.MessageTextList) of a failed request, as in the other Fail popups.
/// </summary>
public enum EMsgIdx
{
	TaskFail = 26,
	TryAgain = 27,
}
public enum E_J_AUDIO
{
	E_J_AUDIO_BG = 0,
	E_J_AUDIO_EFFECT,
	E_J_AUDIO_NGUIBTN,
}
/// <summary>
/// Each value is a child index under GameSoundManager.
/// </summary>
public enum E_SOUND_GAME
{
	E_SOUND_START = 0,
	E_SOUND_JUMP,
}

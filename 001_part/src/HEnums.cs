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
	E_BGM_MAX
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

// Stand-in for the game's web backend: one row of the shop catalog (character, skin, accessory, item, skill, enchant stone or adventure booster).
namespace GameServer
{
	public class CatalogEntry
	{
		public short Num;
		public string Name = "";
		public int CoinPrice;
		public int GemPrice;
		// attack, defence, stamina, range, speed, jump, hp (Catalog.StatNames)
		public short[] Stats = new short[7];
		public string Info = "";
		// skins: the skin's own name; characters: the weapon's name and text
		public string SkinName = "";
		public string WeaponName = "";
		public string WeaponInfo = "";
		// sold in sets of ten (shop "set" flag)
		public bool IsSet;
		// accessories: enchant limit and the stone an enchant uses
		public byte MaxEnchant;
		public short StoneNum;
		// potions: battles of buff that one use adds
		public int Buff;
		// enchant stones: the bonus range
		public byte Min;
		public byte Max;
	}
}

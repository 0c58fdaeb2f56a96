// Stand-in for the game's web backend: a stack in an account's inventory or slots (skill, item or accessory).
namespace GameServer
{
	public class InvenItem
	{
		public short Num;
		public int Count = 1;
		// accessories: enchant level and the stats it has added (Catalog.StatNames order)
		public byte Enchant;
		public short[] Bonus = new short[7];

		public InvenItem(short num, int count)
		{
			Num = num;
			Count = count;
		}

		public CatalogEntry Entry { get { return Catalog.Goods(Num); } }
	}
}

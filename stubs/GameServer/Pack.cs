// Stand-in for the game's web backend: a coin, gem or ticket pack of the charge shop.
namespace GameServer
{
	public class Pack
	{
		public int Size;
		public int GemPrice;
		public float CashPrice;
		public byte Bonus;

		public Pack(int size, int gemPrice, float cashPrice, byte bonus)
		{
			Size = size;
			GemPrice = gemPrice;
			CashPrice = cashPrice;
			Bonus = bonus;
		}

		// the pack with its bonus percent, e.g. 5000 with 10 % gives 5500
		public int Amount { get { return Size + Size * Bonus / 100; } }
	}
}

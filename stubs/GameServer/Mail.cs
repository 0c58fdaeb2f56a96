// Stand-in for the game's web backend: a gift in an account's storage box (up to six goods, coins and gems, and tickets) or a notice line (alrimee).
using System;

namespace GameServer
{
	public class Mail
	{
		public long Index;
		public long User;
		public string Msg = "";
		// the sender's user number and character
		public long Who;
		public short Character;
		public DateTime Date = DateTime.Now;
		public short[] Items = new short[6];
		public short[] ItemCounts = new short[6];
		public int[] Coins = new int[6];
		public int[] Gems = new int[6];
		public short Ticket;
		public bool Read;
	}
}

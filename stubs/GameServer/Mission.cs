// Stand-in for the game's web backend: a daily or weekly mission of an account and its progress.
namespace GameServer
{
	public class Mission
	{
		public short Num;
		// "Daily" or "Weekly"
		public string Category = "";
		// "Battle" or "Puzzle" (the adventure)
		public string Location = "";
		public string Condition = "";
		public int Count;
		public int MaxCount;
		public int GemReward;
		// what advances it: "battle_play", "battle_win", "adventure_play"
		public string Keyword = "";
		public int Complete;

		public Mission Copy()
		{
			return (Mission)MemberwiseClone();
		}
	}
}

// Stand-in for the game's web backend: the reward of one day of the seven-day attendance board.
namespace GameServer
{
	public class AttendanceReward
	{
		public byte Day;
		// 0 goods (ItemNum), 1 coin, 2 gem, 3 ticket (the client's e_num)
		public short Kind;
		public short ItemNum;
		public short Count;

		public AttendanceReward(byte day, short kind, short count, short itemNum = 0)
		{
			Day = day;
			Kind = kind;
			Count = count;
			ItemNum = itemNum;
		}
	}
}

// Stand-in for the game's web backend: a character an account owns, with the skin it wears and its level.
namespace GameServer
{
	public class OwnedCharacter
	{
		public short Character;
		public short Skin;
		public byte Level = 1;
		public int Exp;

		public OwnedCharacter(short character)
		{
			Character = character;
			Skin = character;
		}

		public CatalogEntry Entry { get { return Catalog.Find(Catalog.Characters, Character); } }

		// adds experience; true when a level was gained
		public bool AddExp(int exp)
		{
			bool levelUp = false;
			Exp += exp;
			while (Level < Catalog.MaxLevel && Exp >= Catalog.NextExp(Level))
			{
				Exp -= Catalog.NextExp(Level);
				Level++;
				levelUp = true;
			}
			return levelUp;
		}
	}
}

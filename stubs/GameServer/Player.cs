// Stand-in for the game server's account: the one small in-memory player the reply files are filled from.
namespace GameServer
{
	public class Player
	{
		public string Id = "1001";
		public long Coins = 5000;
		public int Diamonds = 0;
		public int Level = 1;
		public long Exp = 0;
		/// <summary>The bet per line the slot starts with (defBet); one of the level's bet steps.</summary>
		public double Bet = 1;
		/// <summary>False: the replies tell the client the player is not new (no tutorial).</summary>
		public bool IsNew = false;
	}
}

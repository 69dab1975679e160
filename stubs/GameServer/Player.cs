// Stand-in for the game server's account: the one small in-memory player the reply files are filled from.
namespace GameServer
{
	public class Player
	{
		public string Id = "1001";
		public long Coins = 5000;
		public int Diamonds = 100;
		public int Level = 1;
		public long Exp = 0;
		/// <summary>The bet per line the slot starts with (defBet); one of the level's bet steps.</summary>
		public double Bet = 1;
		/// <summary>False: the replies tell the client the player is not new (no tutorial).</summary>
		public bool IsNew = false;
		/// <summary>Prop counts by prop id (1001 wild, 1002 double).</summary>
		public System.Collections.Generic.Dictionary<int, int> Props = new System.Collections.Generic.Dictionary<int, int>();
		/// <summary>The card bought (0: none) and whether its coins were collected.</summary>
		public int Card = 0;
		public bool CardCollected = false;
		/// <summary>Whether the fund was bought and its day 1 collected.</summary>
		public bool Fund = false;
		public bool FundCollected = false;
		/// <summary>The game clock's time (UnityEngine.Time.time) of the last timed collect; -1: none yet, so the first is ready.</summary>
		public float LastClaim = -1;
		/// <summary>Whether the daily bonus was collected.</summary>
		public bool DayBonusTaken = false;
		/// <summary>The bag gifts already taken (getBagList leaves them out).</summary>
		public System.Collections.Generic.List<string> BagsTaken = new System.Collections.Generic.List<string>();
	}
}

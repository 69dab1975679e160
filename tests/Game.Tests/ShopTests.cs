/*
 * Each test boots the game, sometimes with a replaced payment answer, drives it with host commands
 * and checks screen text against the server's player record. Run executes commands in order and
 * returns only the last screen, or an empty string when given none. In the two purchases paid with
 * money the click alone sends no payment request; the test calls the ShopDB check methods itself
 * and then waits for the coins and for the window to close. Diamond purchases, promotions and the
 * bag are completed through clicks alone.
 */
using Xunit;

/// <summary>
/// The shop and the coin economy, through the Host's scenes: the shop and its purchases, props,
/// the card, the coin-shortage chain, video coins, the piggy bank, the fund and the compensation bag.
/// </summary>
public class ShopTests
{
	static string Run(Program host, params string[] commands)
	{
		string screen = string.Empty;
		foreach (string command in commands)
		{
			screen = host.Execute(command);
		}
		return screen;
	}

	[Fact]
	public void TheShopShowsTheCatalogueAndACoinPurchaseStaysUnpaidTillAPaidAnswer()
	{
		Program host = StartTests.Boot("getPayVerify.xml", "<root><result plg=\"15000\" gold=\"10000\" isSuc=\"1\"/></root>");
		string screen = Run(host, "wait 15", "click GameConsole_pre.OnClickBuy");
		Assert.Contains("[alert Shop]", screen);
		Assert.Contains("Alert/Shop/DiamondValues0: 10 diamonds", screen);
		Assert.Contains("Alert/Shop/DiamondPrice0: $0.99", screen);
		Assert.Contains("Alert/Shop/WildPrice0: 10", screen);
		Assert.Contains("Alert/Shop/DoublePrice0: 10", screen);

		// A pack picked in the list moves the check mark to its row.
		Assert.Contains("Alert/Shop/Item1/CheckImg", host.Execute("show Alert/Shop"));
		// Item3's buy button is expected to move the check mark away from Item1 to its own row.
		screen = Run(host, "click Alert/Shop/Item3.OnClickBuy", "show Alert/Shop");
		Assert.Contains("Alert/Shop/Item3/CheckImg", screen);
		Assert.DoesNotContain("Alert/Shop/Item1/CheckImg", screen);

		// The one pack of the catalogue, picked again and bought: the purchase path runs and pays nothing.
		screen = Run(host, "click Alert/Shop/Item1.OnClickBuy", "click Shop_pre.OnClickBuyCoins", "wait 3");
		Assert.Contains("[alert Shop]", screen);
		Assert.Contains("GameView/TopBar/GoldNum: 5,000", screen);
		Assert.DoesNotContain("getPayVerify", host.Server.Requests);

		// Only the test's own call drives the verification, with a paid answer: the coins come and
		// the shop closes.
		ViewBase.m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyIsSuccess("coins_1", "{}", string.Empty, 5);
		screen = Run(host, "wait 5");
		host.Server.Stop();
		Assert.DoesNotContain("[alert Shop]", screen);
		Assert.Contains("GameView/TopBar/GoldNum: 15,000", screen);
	}

	[Fact]
	public void AWildPropIsBoughtWithDiamondsAndShownAfterTheNextSpin()
	{
		Program host = StartTests.Boot();
		string screen = Run(host, "wait 15", "click PropPanel_pre.OnClickWild");
		Assert.Contains("[alert Shop]", screen);

		// Bought twice: each purchase adds the props it bought to those held.
		screen = Run(host, "click Shop_pre.OnClickBuyWild1", "wait 1", "click Shop_pre.OnClickBuyWild1", "wait 1");
		// WildPrice0 is 10 diamonds, so two buys take 20 from the 100 the player starts with (the
		// fund test's price of 50 leaves 50), leaving 80, and the held count under key 1001 goes
		// to 2.
		Assert.Contains("GameView/TopBar/GensNum: 80", screen);
		Assert.Equal(80, host.Server.Player.Diamonds);
		Assert.Equal(2, host.Server.Player.Props[1001]);

		screen = Run(host, "click Shop_pre.OnClickClose", "click GameConsole_pre.OnClickSpin", "click GameConsole_pre.OnClickedSpinRelease", "wait 10");
		host.Server.Stop();
		// The pattern starts at the slash so any path ending in WildNum matches; the newline keeps
		// 2 from matching 20.
		Assert.Contains("/WildNum: 2\n", screen);
	}

	[Fact]
	public void ACardIsBoughtWithDiamondsAndItsCoinsCollectedInTheLobby()
	{
		Program host = StartTests.Boot();
		Run(host, "wait 15");
		StartTests.Lobby(host);
		// The lobby's carousel shows the card promotion first.
		string screen = Run(host, "click ActivityWindow_pre.OnClickActivity", "wait 1", "click CardInfo_pre.OnClickBuy1", "wait 1");
		// Buy1 takes 10 diamonds, 100 becoming 90, and the card's collectable coins show as 1,000.
		Assert.Contains("ScenceView/TopBar/GensNum: 90", screen);
		Assert.Contains("Alert/Card/CollectCoins: 1,000", screen);

		Run(host, "click CardInfo_pre.OnClickClose");
		// Entering the lobby again brings the card window up by itself; collecting adds its 1,000
		// to 5,000.
		screen = StartTests.Lobby(host);
		Assert.Contains("[alert Card]", screen);
		screen = Run(host, "click CardInfo_pre.OnClickCollect", "wait 3");
		host.Server.Stop();
		Assert.DoesNotContain("[alert Card]", screen);
		Assert.Contains("ScenceView/TopBar/GoldNum: 6,000", screen);
		Assert.Equal(6000, host.Server.Player.Coins);
	}

	[Fact]
	public void ASpinRefusedForCoinsLeadsThroughTheNoticeTheVideoAndTheShopToTheOffer()
	{
		Program host = StartTests.Boot();
		Run(host, "wait 15");
		// 10 coins is below the 20 a spin costs at bet 1 on 20 lines, so the spin is refused.
		host.Server.Player.Coins = 10;
		string screen = Run(host, "click GameConsole_pre.OnClickSpin", "click GameConsole_pre.OnClickedSpinRelease", "wait 3");
		Assert.Contains("[alert SendCoin]", screen);
		// Each close or click leads on: the notice, then the video offer, then the shop, and
		// closing the shop shows the list of coin offers.
		Assert.Contains("[alert NotEnoughCoinsAd]", Run(host, "click MessageBox_pre.OnClickClose", "wait 1"));
		Assert.Contains("[alert Shop]", Run(host, "click MoneyNotEnoughAd_pre.OnClickBuyCoins", "wait 1"));

		screen = Run(host, "click Shop_pre.OnClickClose", "wait 1");
		host.Server.Stop();
		Assert.Contains("[alert NotEnoughCoinsInfo]", screen);
		Assert.Contains("Alert/NotEnoughCoinsInfo/CoinsList1: 25,000", screen);
		Assert.Contains("Alert/NotEnoughCoinsInfo/PricesList1: $ 1.99", screen);
	}

	[Fact]
	public void AVideoWatchedFromTheLobbysOfferAddsItsCoins()
	{
		Program host = StartTests.Boot();
		Run(host, "wait 15");
		string screen = StartTests.Lobby(host);
		// The offer's 500 added to 5,000 gives 5,500 on both the label and the server.
		Assert.Contains("ScenceView/VideoCoins/MyLab: $ 500", screen);

		screen = Run(host, "click VideoCoins_pre.OnClick", "wait 1");
		Assert.Contains("Alert/NotEnoughCoinsAd/CollectSuccessTitle: You got 500 free coins!", screen);
		screen = Run(host, "click MoneyNotEnoughAd_pre.OnClickCollect", "wait 5");
		host.Server.Stop();
		Assert.Contains("ScenceView/TopBar/GoldNum: 5,500", screen);
		Assert.Equal(5500, host.Server.Player.Coins);
	}

	[Fact]
	public void ThePiggyBankShowsItsCoinsAndBreaksOnlyOnAPaidAnswer()
	{
		Program host = StartTests.Boot("getPiggyPay.xml", "<root><result plg=\"30000\" gold=\"25000\" isSuc=\"1\"/></root>");
		Run(host, "wait 15");
		StartTests.Lobby(host);
		string screen = Run(host, "click GoldGiftsFriendBox_pre.OnClickPig", "wait 1");
		Assert.Contains("Alert/PigCoins/CoinsLab: 25,000", screen);
		Assert.Contains("Alert/PigCoins/PriceLab: $2.99", screen);

		// As in the shop, the buy click alone completes nothing: the window stays and no
		// getPiggyPay is logged until F_CheckBuyIsSuccessPig is called.
		screen = Run(host, "click PigCoins_pre.OnClickBuy", "wait 2");
		Assert.Contains("[alert PigCoins]", screen);
		Assert.DoesNotContain("getPiggyPay", host.Server.Requests);

		ViewBase.m_ControlMgr.m_DBMgr.m_ShopDB.F_CheckBuyIsSuccessPig("piggy_1", "{}");
		screen = Run(host, "wait 5");
		host.Server.Stop();
		Assert.DoesNotContain("[alert PigCoins]", screen);
		// 30,000 is the plg of the replaced answer, 5,000 plus its gold of 25,000, the coins the
		// piggy bank showed.
		Assert.Contains("ScenceView/TopBar/GoldNum: 30,000", screen);
	}

	[Fact]
	public void TheFundIsBoughtWithDiamondsAndItsDayCollectedInTheLobby()
	{
		Program host = StartTests.Boot();
		// Set before the wait, so the game starts with one wild held.
		host.Server.Player.Props[1001] = 1;
		Run(host, "wait 15");
		StartTests.Lobby(host);
		// The lobby's carousel turns to its second card, the fund promotion, after five seconds.
		string screen = Run(host, "wait 5", "click ActivityWindow_pre.OnClickActivity", "wait 1");
		Assert.Contains("Alert/Fund/PriceLab: 50", screen);
		Assert.Contains("Alert/Fund/DayRoot/Day_1: Day 1: 10,000 coins, 5 diamonds, 1 wild, 1 double", screen);
		screen = Run(host, "click Fund_pre.OnClickBuy", "wait 1");
		Assert.Contains("ScenceView/TopBar/GensNum: 50", screen);

		Run(host, "click Fund_pre.OnClickClose");
		screen = StartTests.Lobby(host);
		Assert.Contains("[alert Fund]", screen);
		screen = Run(host, "click Fund_pre.OnClickCollect", "wait 6");
		Assert.Contains("Day 1: 10,000 coins, 5 diamonds, 1 wild, 1 double (collected)", screen);
		// 5,000 plus the day's 10,000 coins is 15,000, and the 50 diamonds left after the price of
		// 50, plus the day's 5, make 55.
		Assert.Contains("ScenceView/TopBar/GoldNum: 15,000", screen);
		Assert.Contains("ScenceView/TopBar/GensNum: 55", screen);

		// The day's wild is added to the one held before.
		screen = Run(host, "click Fund_pre.OnClickClose", "click MissionBox_pre.OnClick", "wait 3");
		host.Server.Stop();
		Assert.Contains("/WildNum: 2\n", screen);
	}

	[Fact]
	public void ACompensationBagIsCollectedFromTheLobbysBagCheck()
	{
		Program host = StartTests.Boot();
		// The gifts window fills the bag's list.
		Run(host, "wait 15", "click GoldGiftFriendBoxGame_pre.OnClickGiftsSystem", "wait 1", "click GiftSystem_pre.OnClickClose");
		string screen = StartTests.Lobby(host);
		// Reaching the lobby with gifts in the bag brings a message about them, and closing it
		// opens the bag list.
		Assert.Contains("Alert/errInfo/InfoLab: You have gifts waiting in your bag!", screen);

		screen = Run(host, "click MessageBox_pre.OnClickClose", "wait 1");
		Assert.Contains("Alert/CheckBag/BagListRoot/Bag_0/BagSendName: Slots team", screen);
		screen = Run(host, "click BagInfo_pre.OnClickYes", "wait 3");
		host.Server.Stop();
		Assert.DoesNotContain("[alert CheckBag]", screen);
		// 10,000 coins means the bag added 5,000 to the starting 5,000.
		Assert.Contains("ScenceView/TopBar/GoldNum: 10,000", screen);
		Assert.Equal(10000, host.Server.Player.Coins);
	}
}

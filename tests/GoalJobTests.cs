/*
 * These tests drive the achievements window and the Bizbot offers window with typed commands on a
 * freshly loaded scene. They then read label text, button visibility and the static gem and money
 * totals. Each test starts with Play.Load, so every counter begins from its initial value. The
 * waits matter because claimed gems arrive late: the checks at 1.2 and 1.4 seconds see different
 * totals.
 */
using ScottGarland;
using Xunit;

public class GoalJobTests
{
	/// <summary>
	/// Each goal row under this path has a Complate label that reads "count/target" and a ButAdward
	/// button that shows while the goal is met.
	/// </summary>
	const string Goals = "UI/Achievments/Achievments/";
	const string Offers = "UI/Bizbot/Bizbot/";

	[Fact]
	public void AchievementsCountPlotsLevelsTapsAndMoneyAndPayGemsForAMetGoal()
	{
		Play.Load();
		Play.Do("click UI/Plots/Plot1/Buy");
		Play.Do("click UI/Plots/Plot2/Buy");
		Play.Do("tap World/Area1/Lot1");
		for (int i = 0; i < 3; i++) Play.Do("click UI/SelectBase/UPGradeBur/UpgradeButton");
		Play.Do("tap World/Ground");
		for (int i = 0; i < 3; i++) Play.Do("click UI/TapButton");
		Play.Do("wait 1.2");
		Play.Do("click UI/OpenAchievments");
		Assert.Equal("2/2", Play.Text(Goals + "Plots/Complate"));
		// BuyShop reads 2/1, so the count keeps rising past the target and the label shows the
		// full count.
		Assert.Equal("2/1", Play.Text(Goals + "BuyShop/Complate"));
		Assert.Equal("5/5", Play.Text(Goals + "Levels/Complate"));
		Assert.Equal("3/3", Play.Text(Goals + "Taps/Complate"));
		Assert.Equal(MainGame.MaxMonay.ToShow() + "/1.0M", Play.Text(Goals + "Money/Complate"));
		foreach (string goal in new[] { "Plots", "BuyShop", "Levels", "Taps", "Money" }) Assert.True(Play.Find(Goals + goal + "/ButAdward").activeSelf);

		Play.Do("click " + Goals + "Plots/ButAdward");
		Assert.False(Play.Find(Goals + "Plots/ButAdward").activeSelf);
		// The claim hides the button and sets the effect name at once, but gems still read 10
		// after 1.2 seconds and 15 after 1.4. So the 5-gem reward lands late, and a check in
		// between sees the old total.
		Assert.Equal("Reward", MainGame.EffectUi);
		Play.Do("wait 1.2");
		Assert.Equal(10, MainGame.Gem);
		Play.Do("wait 0.2");
		Assert.Equal(15, MainGame.Gem);
		// A claim raises the target: Plots goes from 2 to 7, five higher.
		Assert.Equal("2/7", Play.Text(Goals + "Plots/Complate"));
		foreach (string goal in new[] { "BuyShop", "Levels", "Taps", "Money" }) Play.Do("click " + Goals + goal + "/ButAdward");
		// The new targets after claiming are BuyShop 1 to 6, Levels 5 to 50, Taps 3 to 6 and Money
		// 1.0M to 100.0M.
		Assert.Equal("2/6", Play.Text(Goals + "BuyShop/Complate"));
		Assert.Equal("5/50", Play.Text(Goals + "Levels/Complate"));
		Assert.Equal("3/6", Play.Text(Goals + "Taps/Complate"));
		Assert.EndsWith("/100.0M", Play.Text(Goals + "Money/Complate"));
		Play.Do("wait 1.4");
		// The four later claims add 37 gems (3 + 10 + 4 + 20) on top of the 15 already held, and
		// they all land within 1.4 seconds.
		Assert.Equal(15 + 3 + 10 + 4 + 20, MainGame.Gem);
		Play.NoScriptThrew();
	}

	[Fact]
	public void ThePlotGoalsGrowByFiveOnlyUpToThirtyFiveWhoseRewardIsClaimedOnce()
	{
		Play.Load();
		Play.Do("click UI/OpenAchievments");
		AchievmentsItem plots = Play.Get<AchievmentsItem>(Goals + "Plots");
		AchievmentsItembuyshop shops = Play.Get<AchievmentsItembuyshop>(Goals + "BuyShop");
		// The test sets need and Complate directly instead of playing up to them. Trace: Plots
		// needs 26, and a claim adds five to make 31. The next step would be 36, past thirty-five,
		// so need stays at 31. BuyShop already needs 31, so it never grows. The extra claims
		// change nothing, and the buttons end hidden.
		plots.need = 26;
		shops.need = 31;
		plots.Complate = shops.Complate = 40;
		for (int i = 0; i < 3; i++) { plots.GetReward(); shops.GetReward(); }
		Assert.Equal(31, plots.need);
		Assert.Equal(31, shops.need);
		Assert.False(Play.Find(Goals + "Plots/ButAdward").activeSelf);
		Assert.False(Play.Find(Goals + "BuyShop/ButAdward").activeSelf);
		// The wait lets the delayed gem payouts from the claims run before the exception check.
		Play.Do("wait 2");
		Play.NoScriptThrew();
	}

	[Fact]
	public void BizbotOffersRaiseThePayoutsGloballyByAreaAndByItem()
	{
		Play.Load();
		ShopNew plot1 = Play.Get<ShopNew>("UI/Plots/Plot1");
		ShopNew plot5 = Play.Get<ShopNew>("UI/Plots/Plot5");
		Play.Do("click UI/BuyArea2");
		Play.Do("click UI/Plots/Plot1/Buy");
		Play.Do("click UI/Plots/Plot5/Buy");
		Play.Do("wait 1.1");
		// These are the incomes of Plot1 and Plot5 before any offer, read after one payout cycle,
		// and they are the base for the final multipliers.
		BigInteger base1 = plot1.GetMonay, base5 = plot5.GetMonay;
		Play.Do("click UI/OpenBizbot");
		Assert.Equal("8", Play.Text(Offers + "Titele"));
		Assert.Equal("2", Play.Text(Offers + "Global2/Reward"));
		Assert.True(Play.Find(Offers + "Item/ButAdward").activeSelf);
		Play.Do("click " + Offers + "Close");
		Play.Do("wait 1");
		Play.Do("click UI/OpenBizbot");
		// After a second, the reopened window shows Global1 and Area1 as claimable, while Global2
		// and Area3 are not.
		Assert.True(Play.Find(Offers + "Global1/ButAdward").activeSelf);
		Assert.False(Play.Find(Offers + "Global2/ButAdward").activeSelf);
		Assert.True(Play.Find(Offers + "Area1/ButAdward").activeSelf);
		Assert.False(Play.Find(Offers + "Area3/ButAdward").activeSelf);

		Play.Do("click " + Offers + "Global1/ButAdward");
		Assert.Equal("BizBot", MainGame.EffectUi);
		// Each claim turns its row into the next unlock threshold.
		Assert.Equal("100.0M to Unlock", Play.Text(Offers + "Global1/Complate"));
		Play.Do("click " + Offers + "Area1/ButAdward");
		Assert.Equal("1.0T to Unlock", Play.Text(Offers + "Area1/Complate"));
		Play.Do("click " + Offers + "Item/ButAdward");
		Assert.Equal("5to Unlock", Play.Text(Offers + "Item/Complate"));
		Play.Do("click " + Offers + "Close");
		Play.Do("click UI/OpenBizbot");
		Assert.Equal("12", Play.Text(Offers + "Titele"));
		Play.Do("wait 1.1");
		// Plot1 ends at 16 times its base (2 × 4 × 2). Plot5 ends at 8 times its base, one factor
		// of 2 short.
		Assert.Equal(base1 * 2 * 4 * 2, plot1.GetMonay);
		Assert.Equal(base5 * 2 * 4, plot5.GetMonay);
		Play.NoScriptThrew();
	}
}

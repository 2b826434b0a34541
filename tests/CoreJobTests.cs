/*
 * Checks the HUD texts and the pay cycle of single plots through the loaded game. StartMoney
 * equals the balance shown as $100.0aa at load, so exact balances can be asserted after buying and
 * after whole pay cycles.
 */
using ScottGarland;
using Xunit;

public class CoreJobTests
{
	static readonly BigInteger StartMoney = new BigInteger("100000000000000000");

	[Fact]
	public void TheHudShowsMoneyIncomeBonusAndGemsFromTheStart()
	{
		Play.Load();
		Assert.Equal("$100.0aa", Play.Text("UI/Money"));
		Assert.Equal("$ 0", Play.Text("UI/Income"));
		Assert.Equal("10", Play.Text("UI/Gems"));
		Assert.False(Play.Find("UI/Bonus").activeSelf);
		MainGame.ReciveGem(5);
		Play.Do("wait 0.5");
		// Gems count up over about a second rather than jumping: partway at 0.5 s, and all 5 added
		// by 1.1 s.
		Assert.InRange(int.Parse(Play.Text("UI/Gems")), 11, 14);
		Play.Do("wait 0.6");
		Assert.Equal("15", Play.Text("UI/Gems"));
		Play.Do("click UI/Plots/Plot1/Buy");
		Play.Do("wait 0.1");
		// A balance of 1e17 - 5 is shown as 99.9aa, so the display cuts off digits rather than
		// rounding up to 100.0aa.
		Assert.Equal("$99.9aa", Play.Text("UI/Money"));
		Play.Do("wait 1");
		Assert.Equal("$10.0aa / Sec", Play.Text("UI/Income"));
		Play.NoScriptThrew();
	}

	[Fact]
	public void ABoughtPlotPaysEachCycleAndASubSecondCyclePaysThroughTheTick()
	{
		Play.Load();
		ShopNew plot = Play.Get<ShopNew>("UI/Plots/Plot1");
		// Play.Do returns this message instead of clicking when the button is inactive.
		Assert.Equal("UI/Plots/Plot5/Buy is not active", Play.Do("click UI/Plots/Plot5/Buy"));
		Play.Do("click UI/Plots/Plot1/Buy");
		Assert.Equal(StartMoney - 5, MainGame.Monay);
		Assert.False(Play.Find("UI/Plots/Plot1/Buy").activeSelf);
		Play.Do("wait 0.5");
		// There is no counter yet at 0.5 s; one shows by 1.1 s and is gone again by 1.9 s. After
		// 4.9 s in all, four payments are expected.
		Assert.Null(Play.Find("UI/Plots/Plot1/Counter(Clone)"));
		Play.Do("wait 0.6");
		Assert.Equal("$ 10.0aa", Play.Text("UI/Plots/Plot1/Counter(Clone)"));
		Play.Do("wait 0.8");
		Assert.Null(Play.Find("UI/Plots/Plot1/Counter(Clone)"));
		Play.Do("wait 3");
		Assert.Equal(StartMoney - 5 + 4 * plot.GetMonay, MainGame.Monay);

		// 24 upgrades take the plot from level 1 to 25.
		for (int level = 1; level < 25; level++)
			plot.Upgrade(Play.Find("Prefabs/Counter"), Play.Find("UI/Plots/Plot1/Buy"));
		Play.Do("wait 0.1");
		Assert.Equal(25, plot.level);
		Play.Do("wait 2");
		BigInteger before = MainGame.Monay;
		Play.Do("wait 3");
		// At level 25 the cycle is shorter than a second, yet 3 seconds are expected to pay
		// exactly 3 * GetMonay, one payment per tick.
		Assert.Equal(before + 3 * plot.GetMonay, MainGame.Monay);
		Assert.True(Play.Find("UI/Plots/Plot1/Main/Complate").activeSelf);

		ShopNew plot3 = Play.Get<ShopNew>("UI/Plots/Plot3");
		Play.Do("click UI/Plots/Plot3/Buy");
		for (int level = 1; level < 25; level++)
			plot3.Upgrade(Play.Find("Prefabs/Counter"), Play.Find("UI/Plots/Plot3/Buy"));
		Play.Do("wait 6.5");
		before = MainGame.Monay;
		Play.Do("wait 3");
		// After plot 3's 6.5 s wait, both plots are expected to add their GetMonay each second.
		Assert.Equal(before + 3 * (plot.GetMonay + plot3.GetMonay), MainGame.Monay);
		Play.Do("tap World/Area1/Lot1");
		Play.Do("wait 0.5");
		// Tapping the lot opens the upgrade bar. At full level the bar is expected to be full (1),
		// with time 0 and the label showing income per second.
		Assert.Equal(0, plot.time);
		Assert.Equal(1, Play.Get<UISlider>("UI/SelectBase/UPGradeBur").value);
		Assert.Equal("$" + plot.GetMonay.ToShow() + " /  Sec", Play.Text("UI/SelectBase/UPGradeBur/LevelBurTop_Exem/Label"));
		Play.NoScriptThrew();
	}
}

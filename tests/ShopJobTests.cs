/*
 * These tests exercise the Shop component on UI/Shop. Buying is checked to fail at the start and
 * to succeed once Area2 and Plot6 have earned money. After that the shop pays income every second,
 * upgrades, toggles its info panel and offers a gem-paid step at level 24. The second test checks
 * that the time cut made at level 25 still holds after a later upgrade.
 */
using ScottGarland;
using Xunit;

public class ShopJobTests
{
	const string Info = "UI/Shop/Main/UIBase";

	[Fact]
	public void TheFirstPlotComponentBuysPaysUpgradesTogglesItsInfoAndTestReleasesItsShake()
	{
		Play.Load();
		Shop shop = Play.Get<Shop>("UI/Shop");
		// price is the expected buy cost, shown as $7.1ac, and the first click leaves money
		// unchanged.
		BigInteger start = MainGame.Monay, price = new BigInteger("7152843451209926641605");
		Assert.Equal("$7.1ac", Play.Text("UI/Shop/Buy/Label"));
		Play.Do("click UI/Shop/Buy");
		Assert.Equal(start, MainGame.Monay);
		Play.Do("click UI/BuyArea2");
		Play.Do("click UI/Plots/Plot6/Buy");
		Play.Do("wait 3.5");
		// The income per second is price times 10^15, and it is stored as text in MonaySecond[17].
		// After 4.1 seconds, money has gained four shop payouts plus one Plot6 payout.
		BigInteger money = MainGame.Monay, perSecond = price * new BigInteger("1000000000000000");
		Play.Do("click UI/Shop/Buy");
		Assert.Equal(money - price, MainGame.Monay);
		Assert.Equal(perSecond.ToString(), MainGame.MonaySecond[17]);
		Play.Do("wait 4.1");
		Assert.Equal(money - price + 4 * perSecond + Play.Get<ShopNew>("UI/Plots/Plot6").GetMonay, MainGame.Monay);
		Assert.Equal("1", Play.Text(Info + "/Level"));
		Assert.Equal("2", Play.Text(Info + "/Time"));
		Assert.Equal("$ 7.1ac", Play.Text(Info + "/Price"));

		Play.Do("click " + Info + "/UpgradeButton");
		Assert.Equal("2", Play.Text(Info + "/Level"));
		Assert.Equal("$ 8.0ac", Play.Text(Info + "/Price"));

		// Tapping the shop lot shrinks the info panel to an x scale of 0, and the Info button
		// grows it back to 1.
		Play.Do("tap World/ShopLot");
		Play.Do("wait 0.5");
		Assert.Equal(0, Play.Find(Info).transform.localScale.x, 3);
		Play.Do("click UI/Shop/Main/Info");
		Play.Do("wait 0.5");
		Assert.Equal(1, Play.Find(Info).transform.localScale.x, 3);

		for (int level = 2; level < 24; level++) shop.UpgradeWithGem();
		// With no money, the click at level 24 sets shake and release clears it. The gem window
		// then names the price and 4 gems, and paying moves to level 25 and leaves 6 gems.
		MainGame.UseMonay(MainGame.Monay);
		Play.Do("click " + Info + "/UpgradeButton");
		Assert.Equal(24, shop.level);
		Assert.True(shop.shake);
		Play.Do("release " + Info + "/UpgradeButton");
		Assert.False(shop.shake);
		Assert.Equal("Complete Purchase for $ " + shop.GetPrice().ToShow() + " and 4 Gems ?", Play.Text("UI/UseGem/Window/ItemBuy/PlaceItem/Label"));
		Play.Do("click UI/UseGem/Window/ItemBuy/ButtonGem");
		Assert.Equal("25", Play.Text(Info + "/Level"));
		Assert.Equal(6, MainGame.Gem);
		Assert.False(Play.Find("UI/UseGem/Window").activeSelf);
		Play.NoScriptThrew();
	}

	[Fact]
	public void TheTimeCutAtLevel25LastsThroughTheLaterUpgrades()
	{
		Play.Load();
		Shop shop = Play.Get<Shop>("UI/Shop");
		shop.time = 20;
		Play.Do("click UI/BuyArea2");
		Play.Do("click UI/Plots/Plot6/Buy");
		Play.Do("wait 3.5");
		Play.Do("click UI/Shop/Buy");
		for (int level = 1; level < 25; level++) shop.UpgradeWithGem();
		Play.Do("wait 0.1");
		shop.UpgradeWithGem();
		float before = shop.ProgestVlue;
		Play.Do("wait 1");
		// A progress rise of 0.2 a second means a 5-second cycle, a quarter of the 20 set above.
		// Adding 1 and taking % 1 keeps the difference right if the bar wrapped past full during
		// the wait.
		Assert.Equal(0.2, (shop.ProgestVlue - before + 1) % 1, 2);
		Play.NoScriptThrew();
	}
}

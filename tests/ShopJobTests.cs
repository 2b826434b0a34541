using ScottGarland;
using Xunit;

public class ShopJobTests
{
	const string Info = "UI/Shop/Main/UIBase";

	[Fact]
	public void Job6_TheFirstPlotComponentBuysPaysUpgradesTogglesItsInfoAndTestReleasesItsShake()
	{
		Play.Load();
		Shop shop = Play.Get<Shop>("UI/Shop");
		BigInteger start = MainGame.Monay;
		Assert.Equal("$105", Play.Text("UI/Shop/Buy/Label"));
		Play.Do("click UI/Shop/Buy");
		Assert.Equal(start - 105, MainGame.Monay);
		Assert.Equal("5000000000000000", MainGame.MonaySecond[shop.NumberClone]);
		Play.Do("wait 4.1");
		Assert.Equal(start - 105 + 2 * new BigInteger("10000000000000000"), MainGame.Monay);
		Assert.Equal("1", Play.Text(Info + "/Level"));
		Assert.Equal("2", Play.Text(Info + "/Time"));
		Assert.Equal("$ 105", Play.Text(Info + "/Price"));

		Play.Do("click " + Info + "/UpgradeButton");
		Assert.Equal("2", Play.Text(Info + "/Level"));
		Assert.Equal("$ 118", Play.Text(Info + "/Price"));

		Play.Do("tap World/ShopLot");
		Play.Do("wait 0.5");
		Assert.Equal(0, Play.Find(Info).transform.localScale.x, 3);
		Play.Do("click UI/Shop/Main/Info");
		Play.Do("wait 0.5");
		Assert.Equal(1, Play.Find(Info).transform.localScale.x, 3);

		MainGame.UseMonay(MainGame.Monay);
		Play.Do("click " + Info + "/UpgradeButton");
		Assert.Equal(2, shop.level);
		Assert.True(shop.shake);
		Play.Do("release " + Info + "/UpgradeButton");
		Assert.False(shop.shake);
		Play.NoScriptThrew();
	}
}

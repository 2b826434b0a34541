/*
 * These tests cover the Purchase window, the profit booster and the main menu window. Packs pay
 * out after a delay, so the tests wait before checking totals. Gem and money changes are read from
 * the static MainGame counters.
 */
using ScottGarland;
using Xunit;

public class ShopWindowJobTests
{
	const string Item = "UI/Purchase/Item/";

	[Fact]
	public void ThePurchaseCentreSellsGemsMoneyTapsAndTurnsGemsToCash()
	{
		Play.Load();
		Play.Do("click UI/Plots/Plot4/Buy");
		Play.Do("tap World/Area1/Lot4");
		Play.Do("click UI/ShopCam/ShopIcon");
		// While Plot4 is selected, the shop icon does not open the window, and tapping the ground
		// first lets it open.
		Assert.False(Play.Find("UI/Purchase").activeSelf);
		Play.Do("tap World/Ground");
		Play.Do("click UI/ShopCam/ShopIcon");
		Assert.True(Play.Find("UI/Purchase").activeSelf);
		Play.Do("click UI/Purchase/Items/GemsToCash");
		// GemsToCash costs 20 gems, as the conversion below shows, so with the starting 10 gems
		// its buy button is disabled.
		Assert.Equal(UIButtonColor.State.Disabled, Play.Get<UIButton>(Item + "ButtonBuy").state);
		Play.Do("click UI/Purchase/Items/GemPack");
		Assert.Equal("GemPack", Play.Get<UISprite>(Item + "PlaceItem").spriteName);
		Play.Do("click " + Item + "ButtonBuy");
		Play.Do("wait 1.2");
		// The window closes and gems still read 10 after 1.2 seconds. By 1.4 seconds they read
		// 110, so the pack adds 100.
		Assert.Equal(10, MainGame.Gem);
		Assert.False(Play.Find("UI/Purchase").activeSelf);
		Play.Do("wait 0.2");
		Assert.Equal(110, MainGame.Gem);

		Play.Do("click UI/ShopCam/ShopIcon");
		Play.Do("click UI/Purchase/Items/MoneyPack");
		BigInteger money = MainGame.Monay;
		Play.Do("click " + Item + "ButtonBuy");
		Play.Do("wait 1.4");
		Assert.Equal(money + 1000000, MainGame.Monay);

		Play.Do("click UI/ShopCam/ShopIcon");
		Play.Do("click UI/Purchase/Items/TapPack");
		Play.Do("click " + Item + "ButtonBuy");
		Play.Do("wait 1.4");
		// TapPack raises TapLevel from 1 to 2, and later the area label reads "Taps 2X". With
		// TapLevel forced to 11, the pack can no longer be bought.
		Assert.Equal(2, TapsAction.TapLevel);
		Play.Do("wait 10");
		Assert.Equal("Taps 2X", Play.Text("UI/Taps/Area1"));
		TapsAction.TapLevel = 11;
		Play.Do("click UI/ShopCam/ShopIcon");
		Play.Do("click UI/Purchase/Items/TapPack");
		Assert.False(Play.Get<UIButton>(Item + "ButtonBuy").isEnabled);

		Play.Do("click UI/Purchase/Items/GemsToCash");
		money = MainGame.Monay;
		Play.Do("click " + Item + "ButtonBuy");
		// Converting takes 20 gems (110 to 90) and adds 20 × PriceGem to money. Clicking GemPack
		// afterwards only selects it and buys nothing, so gems stay at 90.
		Assert.Equal(90, MainGame.Gem);
		Assert.Equal(money + 20 * MainGame.PriceGem, MainGame.Monay);
		Play.Do("click UI/Purchase/Items/GemPack");
		Play.Do("wait 1.4");
		Assert.Equal(90, MainGame.Gem);
		Play.NoScriptThrew();
	}

	[Fact]
	public void TheBoosterDoublesTheIncomeAndKeepsTheMenuShrunkWhileOpen()
	{
		Play.Load();
		Play.Do("click UI/Plots/Plot1/Buy");
		Play.Do("wait 1.1");
		// The booster doubles the shown income from $10.0aa to $20.0aa. While the booster is open,
		// the menu stays shrunk even when its button is clicked. Buying disables ProfitBuy and
		// Close until the booster closes itself within 0.9 seconds, and after that the menu opens
		// again.
		Assert.Equal("$10.0aa / Sec", Play.Text("UI/Income"));
		Play.Do("click UI/MenuButton");
		Play.Do("wait 0.4");
		Assert.Equal(1, Play.Find("UI/Menu").transform.localScale.x, 3);
		Play.Do("click UI/Booster/SpeedProfit");
		Assert.True(Play.Find("UI/Booster/ProfitBoost").activeSelf);
		Assert.False(Play.Find("UI/ShopCam").activeSelf);
		Play.Do("wait 0.2");
		Assert.InRange(Play.Find("UI/Menu").transform.localScale.x, 0, 0.01f);
		Play.Do("click UI/MenuButton");
		Play.Do("wait 0.4");
		Assert.InRange(Play.Find("UI/Menu").transform.localScale.x, 0, 0.01f);
		Play.Do("click UI/Booster/ProfitBoost/ProfitBuy");
		Assert.Equal(UIButtonColor.State.Disabled, Play.Get<UIButton>("UI/Booster/ProfitBoost/ProfitBuy").state);
		Assert.False(Play.Get<UIButton>("UI/Booster/ProfitBoost/Close").isEnabled);
		Assert.Equal("$20.0aa / Sec", Play.Text("UI/Income"));
		Play.Do("wait 0.9");
		Assert.False(Play.Find("UI/Booster/ProfitBoost").activeSelf);
		Assert.True(Play.Get<UIButton>("UI/Booster/ProfitBoost/Close").isEnabled);
		Play.Do("click UI/MenuButton");
		Play.Do("wait 0.4");
		Assert.Equal(1, Play.Find("UI/Menu").transform.localScale.x, 3);
		Play.NoScriptThrew();
	}

	[Fact]
	public void MainMenoOpensAndClosesAsAWindow()
	{
		Play.Load();
		// Opening the menu sets MainUI._Open and hides SceneCamera1, and closing it shows the
		// camera again.
		Play.Do("click UI/OpenMainMeno");
		Assert.True(Play.Find("UI/MainMeno").activeSelf);
		Assert.True(MainUI._Open);
		Assert.False(Play.Find("World/SceneCamera1").activeSelf);
		Play.Do("click UI/MainMeno/Close");
		Assert.False(Play.Find("UI/MainMeno").activeSelf);
		Assert.True(Play.Find("World/SceneCamera1").activeSelf);
		Play.NoScriptThrew();
	}
}

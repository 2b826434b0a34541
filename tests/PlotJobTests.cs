/*
 * These tests play the panel for the selected building. Each test buys Plot1, taps its lot to
 * select it and waits half a second for the panel to settle. The tests then check selection,
 * upgrade prices, upgrades repeated while the button is held, gem-paid steps at levels 25 and 50,
 * the model swap at level 100 and adviser discounts. Several tests call ShopNew methods directly
 * to reach high levels quickly instead of clicking through the UI.
 */
using ScottGarland;
using UnityEngine;
using Xunit;

public class PlotJobTests
{
	const string Panel = "UI/SelectBase/";
	const string UpgradeButton = Panel + "UPGradeBur/UpgradeButton";

	static ShopNew BuyAndSelectPlot1()
	{
		Play.Load();
		Play.Do("click UI/Plots/Plot1/Buy");
		Play.Do("tap World/Area1/Lot1");
		Play.Do("wait 0.5");
		return Play.Get<ShopNew>("UI/Plots/Plot1");
	}

	[Fact]
	public void TappingABuildingSelectsItAndTappingTheGroundLetsItGo()
	{
		ShopNew plot = BuyAndSelectPlot1();
		Assert.Same(plot, SelectBase._base);
		// The panel's y position is -232 while a building is selected and -525 after release, so
		// these two values mark it as shown or hidden.
		Assert.Equal(-232, Play.Find(Panel + "LevelBurTop").transform.localPosition.y, 3);
		Assert.Equal("1", Play.Text(Panel + "LevelBurTop/Label"));
		Assert.Equal("$10.0aa / 1 Sec", Play.Text(Panel + "UPGradeBur/LevelBurTop_Exem/Label"));
		Assert.Equal("$ 5", Play.Text(UpgradeButton + "/Label"));
		Assert.True(Play.Find("UI/Plots/Plot1/Camera").activeSelf);
		Play.Do("tap World/Ground");
		Play.Do("wait 0.5");
		Assert.Null(SelectBase._base);
		Assert.Equal(-525, Play.Find(Panel + "LevelBurTop").transform.localPosition.y, 3);
		Assert.False(Play.Find("UI/Plots/Plot1/Camera").activeSelf);
		Play.NoScriptThrew();
	}

	[Fact]
	public void ClickingOrHoldingTheUpgradeButtonUpgradesForTheShownPrice()
	{
		ShopNew plot = BuyAndSelectPlot1();
		BigInteger money = MainGame.Monay;
		Play.Do("click " + UpgradeButton);
		Play.Do("click " + UpgradeButton);
		Assert.Equal(3, plot.level);
		// Worked: the two upgrades cost 5 and then 6, so money falls by 11, and the next price
		// shown is 7.
		Assert.Equal(money - 5 - 6, MainGame.Monay);
		Assert.Equal("$ 7", Play.Text(UpgradeButton + "/Label"));
		// Holding the button does nothing for the first 0.9 seconds. In the following second it
		// repeats upgrades until the level is somewhere from 20 to 40, and after release the level
		// stays put.
		Play.Do("press " + UpgradeButton);
		Play.Do("wait 0.9");
		Assert.Equal(3, plot.level);
		Play.Do("wait 1");
		Play.Do("release " + UpgradeButton);
		int held = plot.level;
		Assert.InRange(held, 20, 40);
		Play.Do("wait 1");
		Assert.Equal(held, plot.level);
		Play.NoScriptThrew();
	}

	[Fact]
	public void AShortMilestoneUpgradeOffersGemsAndSendsToThePurchaseWindowWhenGemsAreShort()
	{
		ShopNew plot = BuyAndSelectPlot1();
		for (int i = 1; i < 24; i++) Play.Do("click " + UpgradeButton);
		Assert.Equal(24, plot.level);
		// This spends all money, so the click at level 24 cannot pay and leaves the level
		// unchanged. After 0.1 seconds the gem window offers the step for 4 gems, and paying takes
		// the level to 25 and the gems from 10 to 6.
		MainGame.UseMonay(MainGame.Monay);
		Play.Do("click " + UpgradeButton);
		Assert.Equal(24, plot.level);
		Play.Do("wait 0.1");
		Assert.True(Play.Find("UI/UseGem/Window").activeSelf);
		Assert.Equal("4", Play.Text("UI/UseGem/Window/ItemBuy/ButtonGem/Label"));
		Play.Do("click UI/UseGem/Window/ItemBuy/ButtonGem");
		Assert.Equal(25, plot.level);
		Assert.Equal(6, MainGame.Gem);
		Assert.False(Play.Find("UI/UseGem/Window").activeSelf);

		// UpgradeWithGem leaves the gem total alone here, so spending 4 leaves the 2 checked
		// below. With only 2 gems the offer at 49 is disabled, and clicking it still leaves level
		// 49 and opens the Purchase window instead.
		for (int i = 25; i < 49; i++) plot.UpgradeWithGem();
		MainGame.UseGem(4);
		Play.Do("click " + UpgradeButton);
		Play.Do("wait 0.1");
		Assert.Equal(UIButtonColor.State.Disabled, Play.Get<UIButton>("UI/UseGem/Window/ItemBuy/ButtonGem").state);
		Play.Do("tap World/Ground");
		Play.Do("click UI/UseGem/Window/ItemBuy/ButtonGem");
		Assert.Equal(49, plot.level);
		Assert.Equal(2, MainGame.Gem);
		Assert.False(Play.Find("UI/UseGem/Window").activeSelf);
		Assert.True(Play.Find("UI/Purchase").activeSelf);
		Play.NoScriptThrew();
	}

	[Fact]
	public void LevelHundredSwapsTheBuildingForTheNextModel()
	{
		ShopNew plot = BuyAndSelectPlot1();
		// This calls Upgrade directly 98 times, passing the prefab and button objects. The wait
		// then confirms that no new model appears below level 100.
		for (int i = 1; i < 99; i++) plot.Upgrade(Play.Find("Prefabs/UpLeg"), Play.Find(UpgradeButton));
		Play.Do("wait 1");
		Assert.Null(Play.Find("Building2(Clone)"));
		Play.Do("click " + UpgradeButton);
		Assert.Equal(100, plot.level);
		Play.Do("wait 1");
		GameObject swapped = Play.Find("Building2(Clone)");
		Assert.NotNull(swapped);
		// The swapped model stands at the lot's position, and one second after level 100 its y
		// scale has settled at 1.
		Assert.Equal(Play.Find("World/Area1/Lot1").transform.position, swapped.transform.position);
		Assert.Equal(1, swapped.transform.localScale.y, 3);
		Play.NoScriptThrew();
	}

	[Fact]
	public void AdviserDiscountsAddUpToAtMostEightyPercent()
	{
		ShopNew plot = BuyAndSelectPlot1();
		for (int i = 1; i < 30; i++) Play.Do("click " + UpgradeButton);
		BigInteger price = plot.GetPrice();
		// PlaceInsert entry 0 with mode All gives 30 percent off. Entry 1, matching the plot's own
		// Mode, adds 60 percent, but the total of 90 is held at 80. The discount is price / 100 *
		// percent in whole numbers, so any remainder below 100 is not discounted.
		AdviserInsert.PlaceInsert[0].Mode = "All";
		AdviserInsert.PlaceInsert[0].Place = 1;
		AdviserInsert.PlaceInsert[0].cost = 30;
		Assert.Equal(price - price / 100 * 30, plot.GetPrice());
		AdviserInsert.PlaceInsert[1].Mode = plot.Mode;
		AdviserInsert.PlaceInsert[1].Place = 1;
		AdviserInsert.PlaceInsert[1].cost = 60;
		Assert.Equal(price - price / 100 * 80, plot.GetPrice());
		Play.NoScriptThrew();
	}
}

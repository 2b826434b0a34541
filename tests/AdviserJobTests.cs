/*
 * Drives the loaded game through UI clicks to check the adviser shop, the owned-adviser inventory,
 * and how advisers seated in slots change plot speed, bonus income and the plot's upgrade view.
 * Each test calls Play.Load first and Play.NoScriptThrew last. BuyAdviser goes through the shop
 * screens, while Seat writes AdviserInsert.PlaceInsert directly so that GetSpeed can be checked
 * against chosen numbers.
 */
using ScottGarland;
using Xunit;

public class AdviserJobTests
{
	const string Shop = "UI/Adviser/AdviserUiBuy/";
	const string Owned = "UI/Adviser/Inventori/Scroll View/UIGrid/AdviserItem(Clone)";

	/// <summary>
	/// Makes one purchase with the same four clicks a player would use, and leaves the shop closed
	/// again.
	/// </summary>
	static void BuyAdviser(string name)
	{
		Play.Do("click UI/Adviser/OpenAdviserShop");
		Play.Do("click " + Shop + "Items/" + name);
		Play.Do("click " + Shop + "Panel/Buy");
		Play.Do("click " + Shop + "Close");
	}

	[Fact]
	public void TheAdviserShopShowsTheChosenAdviserAndBuyingAddsOrLevelsItInTheInventory()
	{
		Play.Load();
		Play.Do("click UI/Advisers/Place1");
		Play.Do("click UI/Adviser/OpenAdviserShop");
		Play.Do("click " + Shop + "Items/Chef");
		AdviserInfo shown = Play.Get<AdviserInfo>(Shop + "Panel/PlaceItem");
		Assert.Equal("Chef", Play.Get<UISprite>(Shop + "Panel/PlaceItem").spriteName);
		// The values are compared in the order Place, cost, Speed, cash, tap, Bizbot. Place is
		// expected to be 1, matching the Place1 slot clicked at the start.
		Assert.Equal(new[] { 1, 30, 20, 10, 10, 5 }, new[] { shown.Place, shown.cost, shown.Speed, shown.cash, shown.tap, shown.Bizbot });
		Play.Do("click " + Shop + "Panel/Buy");
		AdviserItem item = Play.Get<AdviserItem>(Owned);
		Assert.Equal(new[] { 1, 30, 20, 10, 10, 5 }, new[] { item.Place, item.cost, item.Speed, item.cash, item.tap, item.Bizbot });
		Assert.Equal(1, item.Level);
		Assert.Equal("Chef", Play.Get<UISprite>(Owned + "/UISprite").spriteName);
		// A second purchase of the same adviser is expected to raise the owned item to level 2
		// instead of adding a second item, which the Single check below confirms.
		Play.Do("click " + Shop + "Panel/Buy");
		Assert.Equal(2, item.Level);
		Assert.Single(Play.Find("UI/Adviser/Inventori/Scroll View/UIGrid").GetComponentsInChildren<AdviserItem>());
		Play.Do("click " + Shop + "Close");
		Assert.False(Play.Find("UI/Adviser/AdviserUiBuy").activeSelf);
		Play.NoScriptThrew();
	}

	[Fact]
	public void AnAdviserInASlotChangesThePlotsOfItsAreaOnly()
	{
		Play.Load();
		Play.Do("click UI/Plots/Plot3/Buy");
		Play.Do("wait 6.5");
		ShopNew plot3 = Play.Get<ShopNew>("UI/Plots/Plot3");
		Assert.False(Play.Find("UI/Bonus").activeSelf);
		Play.Do("click UI/Advisers/Place2");
		BuyAdviser("Banker");
		// Clicking the owned item's sprite is expected to seat it in the Place2 slot chosen
		// earlier, show it in both slot views and grey the item. A second click must not unseat
		// it, so PlaceInsert[1], the entry for Place2, still names Banker.
		Play.Do("click " + Owned + "/UISprite");
		Play.Do("wait 1");
		Assert.Equal("Banker", Play.Get<UISprite>("UI/Adviser/Place2").spriteName);
		Assert.Equal("Banker", Play.Get<UISprite>("UI/Advisers/Place2").spriteName);
		Assert.Equal(UnityEngine.Color.gray, Play.Get<UISprite>(Owned + "/UISprite").color);
		Play.Do("click " + Owned + "/UISprite");
		Assert.Equal("Banker", AdviserInsert.PlaceInsert[1].NameSprite);
		Play.Do("click UI/Adviser/Close");

		Assert.Equal("$45", Play.Text("UI/Plots/Plot2/Buy/Label"));
		Assert.Equal("$972.4K", Play.Text("UI/Plots/Plot5/Buy/Label"));
		Assert.Equal(3, plot3.GetSpeed());
		Play.Do("wait 6");
		Assert.True(Play.Find("UI/Bonus").activeSelf);
		Assert.Equal("$" + new BigInteger(MainGame.MonaySecondPlus[3]).ToShow() + " Bonus/Sec", Play.Text("UI/Bonus/Label"));
		// BigInteger division truncates at each step, so the order matters: a GetMonay of 1000
		// gives 10, then 200, then 66.
		Assert.Equal(plot3.GetMonay / 100 * 20 / 3, plot3.TapsPlus);
		Play.Do("tap World/Area1/Lot3");
		Play.Do("wait 0.5");
		// In the plot's upgrade view, only slot Place2 is expected to show the adviser; Place1
		// keeps its empty-slot sprite.
		Assert.Equal("Banker", Play.Get<UISprite>("UI/SelectBase/UPGradeBur/UIAdviser/UIBase/Place2").spriteName);
		Assert.Equal("ChoseAdvizer_Back", Play.Get<UISprite>("UI/SelectBase/UPGradeBur/UIAdviser/UIBase/Place1").spriteName);
		Play.NoScriptThrew();
	}

	/// <summary>
	/// Writes the slot fields directly, bypassing the shop and all UI.
	/// </summary>
	static void Seat(int slot, int place, string mode, int speed)
	{
		AdviserInsert.PlaceInsert[slot].Place = place;
		AdviserInsert.PlaceInsert[slot].Mode = mode;
		AdviserInsert.PlaceInsert[slot].Speed = speed;
	}

	[Fact]
	public void SpeedAddsUpOverSlotsAndAnAdviserOfAnotherAreaDoesNotCount()
	{
		Play.Load();
		Play.Do("click UI/Plots/Plot3/Buy");
		ShopNew plot3 = Play.Get<ShopNew>("UI/Plots/Plot3");
		// An adviser of Place 2 does not change plot 3, so its base speed of 6 remains.
		Seat(0, 2, "All", 50);
		Assert.Equal(6, plot3.GetSpeed());
		Seat(1, 1, "Factory", 20);
		Seat(2, 1, "All", 30);
		// The expected values fit a cut of base speed times summed percent / 100: Factory 20 plus
		// All 30 is 50, and 6 - 6 * 50 / 100 = 3.
		Assert.Equal(3, plot3.GetSpeed());
		Seat(2, 1, "Bank", 30);
		// With slot 2 switched to Bank it no longer counts for this plot, leaving Factory's 20:
		// 0.06f * 20 = 1.2, cast to 1, so 5 is expected.
		Assert.Equal(6 - (int)(0.06f * 20), plot3.GetSpeed());
		Play.NoScriptThrew();
	}
}

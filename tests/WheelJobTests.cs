/*
 * These tests play the adviser wheel. Each test loads with a fixed seed so that spin results
 * repeat, then opens place 1's adviser panel and the wheel. It spins with money or gems, picks the
 * result and checks the won adviser's levels and the inventory grid. The waits follow the spin's
 * timing: the Pick button is ready 9.5 seconds after a spin starts.
 */
using ScottGarland;
using Xunit;

public class WheelJobTests
{
	const string Wheel = "UI/Adviser/SpinLine/";
	const string Pick = Wheel + "_Spine/Other/Pick";
	/// <summary>
	/// This is the path of the AdviserItem clone in the owned grid, and Won reads the item there.
	/// </summary>
	const string Owned = "UI/Adviser/Inventori/Scroll View/UIGrid/AdviserItem(Clone)";

	static void OpenWheel(int seed)
	{
		Play.Load(seed);
		Play.Do("click UI/Advisers/Place1");
		Play.Do("click UI/Adviser/OpenWheel");
	}

	static AdviserItem Won() { return Play.Get<AdviserItem>(Owned); }

	[Fact]
	public void APaidSpinPicksAnAdviserThatJoinsTheInventoryAndRespinsRepeatIt()
	{
		OpenWheel(7);
		BigInteger money = MainGame.Monay;
		// An L1 spin costs 20 money, and the respin button shows the same price.
		Play.Do("click " + Wheel + "GetAdviser/L1/BtnGet");
		Assert.Equal(money - 20, MainGame.Monay);
		Assert.Equal("20", Play.Text(Wheel + "ButtonDown/ReSpine/Label"));
		Play.Do("wait 5");
		// _Spine rests at an x of 518, so a value above 518 means the wheel has moved.
		Assert.True(Play.Find(Wheel + "_Spine").transform.localPosition.x > 518);
		Play.Do("wait 4.5");
		Assert.True(Play.Get<UIButton>(Pick).isEnabled);
		Assert.False(Play.Find(Wheel + "WindowAdviser").activeSelf);
		Play.Do("click " + Pick);
		string name = Play.Get<AdviserInfo>(Pick).NameSprite;
		Assert.Equal(name, Play.Get<UISprite>(Pick).spriteName);
		Assert.True(Play.Find(Wheel + "WindowAdviser").activeSelf);
		Assert.Equal(name, Won().NameSprite);
		// A new adviser starts at Level 1, _SubLevel 2 and GetLevel 1, and the label reads 1/2.
		Assert.Equal(new[] { 1, 2, 1 }, new[] { Won().Level, Won()._SubLevel, Won().GetLevel });
		Assert.Equal("1/2", Play.Text(Wheel + "WindowAdviser/InfoAdviser/LoadLevel/Label"));
		Adviser adviser = Play.Get<Adviser>("UI/Adviser");
		// Each of the two delegates holds a single handler after opening and picking.
		Assert.Single(adviser.AdviserUpgrade.GetInvocationList());
		Assert.Single(adviser.AdviserLast.GetInvocationList());

		Play.Do("wait 1");
		// A respin charges another 20 (money - 40). Its result window is still hidden after 14
		// seconds and shown by 15.5. The Duplicate marker shows only when the same adviser wins
		// again.
		Play.Do("click " + Wheel + "ButtonDown/ReSpine");
		Assert.Equal(money - 40, MainGame.Monay);
		Assert.False(Play.Find(Wheel + "WindowAdviser").activeSelf);
		Play.Do("wait 14");
		Assert.False(Play.Find(Wheel + "WindowAdviser").activeSelf);
		Play.Do("wait 1.5");
		Assert.True(Play.Find(Wheel + "WindowAdviser").activeSelf);
		string second = Play.Get<AdviserInfo>(Pick).NameSprite;
		Assert.Equal(second == name, Play.Find(Wheel + "WindowAdviser/Duplicate").activeSelf);

		Play.Do("click " + Wheel + "Close");
		// Close puts _Spine back at 518. The L2 and L3 spins charge nothing with 10 gems, since
		// gems stay at 10 and money is unchanged. The space key still starts a spin without
		// touching money.
		Assert.Equal(518, Play.Find(Wheel + "_Spine").transform.localPosition.x);
		Play.Do("click UI/Adviser/OpenWheel");
		Play.Do("click " + Wheel + "GetAdviser/L2/BtnGet");
		Play.Do("click " + Wheel + "GetAdviser/L3/BtnGet");
		Assert.Equal(10, MainGame.Gem);
		Assert.Equal(money - 40, MainGame.Monay);
		Play.Do("key space");
		Play.Do("wait 2");
		Assert.True(Play.Find(Wheel + "_Spine").transform.localPosition.x > 518);
		Assert.Equal(money - 40, MainGame.Monay);
		Play.NoScriptThrew();
	}

	[Fact]
	public void WinningAgainClimbsTiersOfTwoThreeFiveAndTenStepsThenCompletes()
	{
		OpenWheel(3);
		Play.Do("click " + Wheel + "GetAdviser/L1/BtnGet");
		Play.Do("wait 9.5");
		Play.Do("click " + Pick);
		Adviser adviser = Play.Get<Adviser>("UI/Adviser");
		AdviserInfo pick = Play.Get<AdviserInfo>(Pick);
		AdviserItem item = Won();
		// Each row gives Level, GetLevel and _SubLevel after adds[i] more copies. Level rises by
		// one per copy. When it would reach _SubLevel, it drops back to 1, GetLevel rises, and
		// _SubLevel moves from 2 to 3, 5 and then 10. Trace: from 1 of 2, one copy makes 2, giving
		// 1, 2, 3.
		int[][] steps = { new[] { 1, 2, 3 }, new[] { 2, 2, 3 }, new[] { 1, 3, 5 }, new[] { 4, 3, 5 }, new[] { 1, 4, 10 }, new[] { 4, 4, 10 } };
		int[] adds = { 1, 1, 1, 3, 1, 3 };
		for (int i = 0; i < steps.Length; i++)
		{
			for (int k = 0; k < adds[i]; k++) adviser.AddAdviser(pick);
			Assert.Equal(steps[i], new[] { item.Level, item.GetLevel, item._SubLevel });
		}
		Assert.False(item.Complate);
		// One more copy at 4 of 10 sets Complate.
		adviser.AddAdviser(pick);
		Assert.True(item.Complate);
		// Repeat wins update the one grid item instead of adding more clones.
		Assert.Single(Play.Find("UI/Adviser/Inventori/Scroll View/UIGrid").GetComponentsInChildren<AdviserItem>());
		Play.Do("wait 2");
		Play.NoScriptThrew();
	}

	[Fact]
	public void MoneySpinsDrawFromAtMostThreeStarsAndTheBigGemSpinFromAtLeastThree()
	{
		OpenWheel(1);
		// 200 gems on top of the starting 10 make 210. The L3 spin leaves 60, so it costs 150. L1
		// draws from 1 to 3 stars, and L3 draws from 3 to 5.
		MainGame.ReciveGem(200);
		Play.Do("click " + Wheel + "GetAdviser/L1/BtnGet");
		Play.Do("wait 9.5");
		Play.Do("click " + Pick);
		Assert.InRange(Play.Get<AdviserInfo>(Pick).Star, 1, 3);
		Play.Do("click " + Wheel + "Close");
		Play.Do("click UI/Adviser/OpenWheel");
		Play.Do("click " + Wheel + "GetAdviser/L3/BtnGet");
		Assert.Equal(60, MainGame.Gem);
		Play.Do("wait 9.5");
		Play.Do("click " + Pick);
		Assert.InRange(Play.Get<AdviserInfo>(Pick).Star, 3, 5);
		Play.NoScriptThrew();
	}
}

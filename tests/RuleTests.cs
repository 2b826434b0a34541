/*
 * These unit checks load no scene. They cover the ToShow formatting of BigInteger values and how
 * Builder's price, income and time change as levels rise. Builder.Upgrade charges MainGame.Monay,
 * as the first Builder test shows by checking the balance.
 */
using bramevo;
using ScottGarland;
using Xunit;

public class ToShowTests
{
	[Theory]
	[InlineData("999", false, "999")]
	[InlineData("1234", false, "1.2K")]
	[InlineData("1234", true, "1.23K")]
	[InlineData("1" + "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000", false, "1.0ba")]
	public void ShowsWholeNumbersThenCutsToTheLargestPowerOfAThousand(string number, bool twoDecimals, string shown)
	{
		Assert.Equal(shown, new BigInteger(number).ToShow(twoDecimals));
	}
}

public class BuilderTests
{
	/// <summary>
	/// This builds a Builder from the given price, time and clone count and upgrades it until Level
	/// reaches the target. With the defaults the starting price is 100 and the time is 60.
	/// </summary>
	static Builder UpTo(int level, int price = 100, int time = 60, int clones = 4)
	{
		Builder b = new Builder(1, time, 1, price, 10, clones);
		while (b.Level < level) b.Upgrade();
		return b;
	}

	[Fact]
	public void UpgradeChargesThePriceAndNormalStepsFollowThePriceBand()
	{
		MainGame.Monay = new BigInteger(1000);
		// Worked: a price of 5 steps to 6 while Money reads 15, a price of 15 steps to 17, and a
		// price of 80 steps to 90, so the size of a step depends on the price.
		Builder low = new Builder(1, 60, 1, 5, 10, 1);
		low.Upgrade();
		Assert.Equal(new BigInteger(995), MainGame.Monay);
		Assert.Equal(new BigInteger(6), low.Price);
		Assert.Equal(new BigInteger(15), low.Money);
		Builder middle = new Builder(1, 60, 1, 15, 10, 1);
		middle.Upgrade();
		Assert.Equal(new BigInteger(17), middle.Price);
		Builder high = UpTo(2, 80);
		Assert.Equal(new BigInteger(90), high.Price);
		Assert.Equal(2, high.Level);
	}

	[Fact]
	public void LevelTwentyFourJumpsToThePaidSumTimesTheClonesAndTier()
	{
		Builder b = UpTo(23);
		BigInteger paid = new BigInteger(0);
		Builder again = new Builder(1, 60, 1, 100, 10, 4);
		// An identical builder totals the prices paid for levels 1 to 22, and b's level-23 price
		// is added to that. Reaching level 24 sets the price to that sum times 5.
		for (int i = 1; i < 23; i++) { paid += again.Price; again.Upgrade(); }
		paid += b.Price;
		b.Upgrade();
		Assert.Equal(24, b.Level);
		Assert.Equal(paid * 5, b.Price);
	}

	[Fact]
	public void LevelTwentyFiveIsAMilestoneStepThatDoublesTheIncomeStepAndCutsTheTime()
	{
		Builder b = UpTo(24);
		BigInteger income = b.Money;
		BigInteger normal = UpTo(23).Price;
		b.Upgrade();
		Assert.Equal(25, b.Level);
		// Worked: with normal as the level-23 price, level 25 costs 2 × normal + normal / 4.
		// Income rises by 50 and the time drops from 60 to 15.
		Assert.Equal(2 * normal + normal / 4, b.Price);
		Assert.Equal(income + 50, b.Money);
		Assert.Equal(15, b.Time);
	}

	[Fact]
	public void TimeIsCutAtTwentyFiveFiftyAndHundredButNotAtNinetyNine()
	{
		Builder b = UpTo(49);
		b.Upgrade();
		// Level 50 cuts the time from 15 to 3. With a starting time of 6000, level 99 keeps the
		// level-98 time and level 100 divides it by 5.
		Assert.Equal(3, b.Time);
		b = UpTo(98, 100, 6000);
		int at98 = b.Time;
		b.Upgrade();
		Assert.Equal(99, b.Level);
		Assert.Equal(at98, b.Time);
		b.Upgrade();
		Assert.Equal(at98 / 5, b.Time);
	}
}

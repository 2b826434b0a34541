/*
 * Checks area-level play through the loaded game: the taps pot, which collects an area's
 * per-second income plus adviser tap bonus, camera moves between areas by buttons and swipes, and
 * buying areas. PerSecond reads MainGame.MonaySecond, whose slot 0 the tap test expects to hold
 * the pot and to fall back to "0" once it is paid.
 */
using ScottGarland;
using Xunit;

public class AreaJobTests
{
	/// <summary>
	/// MainGame.MonaySecond keeps its values as strings, so each is parsed into a BigInteger. Slot
	/// 0 is the taps pot, and the other indexes match the plot numbers used below.
	/// </summary>
	static BigInteger PerSecond(int slot) { return new BigInteger(MainGame.MonaySecond[slot]); }

	[Fact]
	public void TapsFillAPotOfAllTheAreasSlotsWithTheirAdviserBonusThatIsPaidEachSecond()
	{
		Play.Load();
		// Seats an adviser in slot 0 of area 1 with mode All and a tap bonus of 10, so the bought
		// plots get a TapsPlus above zero.
		AdviserInsert.PlaceInsert[0].Place = 1;
		AdviserInsert.PlaceInsert[0].Mode = "All";
		AdviserInsert.PlaceInsert[0].tap = 10;
		Play.Do("click UI/Plots/Plot1/Buy");
		Play.Do("click UI/Plots/Plot4/Buy");
		Play.Do("wait 12.5");
		Assert.Equal("Taps 1X", Play.Text("UI/Taps/Area1"));
		ShopNew plot1 = Play.Get<ShopNew>("UI/Plots/Plot1"), plot4 = Play.Get<ShopNew>("UI/Plots/Plot4");
		Assert.True(plot1.TapsPlus > 0);
		// One tap is expected to add this amount to the pot: both plots' per-second income plus
		// their tap bonuses. Two taps make 2 * income.
		BigInteger income = PerSecond(1) + PerSecond(4) + plot1.TapsPlus + plot4.TapsPlus;
		Play.Do("click UI/TapButton");
		// The first tap hides area 1's Taps 1X prompt.
		Assert.False(Play.Find("UI/Taps/Area1").activeSelf);
		Play.Do("click UI/TapButton");
		Assert.Equal(2 * income, PerSecond(0));
		Play.Do("wait 0.15");
		// The floating counter is expected to show a tenth of the pot, formatted by ToShow; a pot
		// of 300, for example, shows 30.
		Assert.Equal("$ " + (2 * income / 10).ToShow(), Play.Text("UI/TapButton/Counters/Counter(Clone)"));
		Assert.True(Play.Get<UnityEngine.ParticleSystem>("World/Area1/Lot1/Trail").isPlaying);
		BigInteger before = MainGame.Monay;
		Play.Do("wait 1");
		Assert.Equal("0", MainGame.MonaySecond[0]);
		// The check uses >= rather than == because the plots keep paying during the same second
		// the pot is paid out.
		Assert.True(MainGame.Monay >= before + 2 * income);
		Assert.Equal(2, TapsAction.tapsnumber);
		Play.NoScriptThrew();
	}

	[Fact]
	public void TheCameraMovesBetweenAreasByButtonsAndSwipesAndTheLastStopNeedsArea4()
	{
		Play.Load();
		Play.Do("click UI/Right");
		Play.Do("wait 1");
		// Each area step moves the camera 100 along x: Pos1 at 0, the second stop at 100, Pos4 at
		// 300 and Pos5 at 400.
		Assert.Equal(100, Play.Find("MainCamera").transform.position.x, 3);
		Assert.Equal(2, MoveCamera.Place);
		Play.Do("swipe right");
		Play.Do("wait 1");
		Assert.Equal(0, Play.Find("MainCamera").transform.position.x, 3);
		Assert.Equal("Pos1", MoveCamera.CamPos);
		Assert.Equal(2, MoveCamera.Place);
		// MoveCamera.Place lags the camera: it is still 2 after the swipe back to Pos1 and only
		// becomes 1 on this tap.
		Play.Do("tap");
		Assert.Equal(1, MoveCamera.Place);
		Play.Do("swipe left");
		Play.Do("swipe left");
		// Up is sent straight to FingerGestures and one frame is run. Since Up maps to no
		// direction, the camera stays at Pos3.
		FingerGestures.Swipe(FingerGestures.SwipeDirection.Up);
		UnityEngine.Engine.Frame();
		Assert.Equal("Pos3", MoveCamera.CamPos);
		Play.Do("click UI/Right");
		// From Pos3 the second Right click is expected to stop at Pos4, because Pos5 needs
		// MainGame.place[4], which is set only below.
		Play.Do("click UI/Right");
		Play.Do("wait 1");
		Assert.Equal("Pos4", MoveCamera.CamPos);
		Assert.Equal(300, Play.Find("MainCamera").transform.position.x, 3);
		MainGame.place[4] = true;
		Play.Do("swipe left");
		Play.Do("wait 1");
		Assert.Equal("Pos5", MoveCamera.CamPos);
		Assert.Equal(400, Play.Find("MainCamera").transform.position.x, 3);
		Play.Do("click UI/Left");
		// Clicking Left from Pos5 sets Place to 4 at once, without a wait.
		Assert.Equal(4, MoveCamera.Place);
		Play.NoScriptThrew();
	}

	[Fact]
	public void SwipesCountTheirDiagonalsAsLeftOrRight()
	{
		Assert.Equal("Right", MoveCamera.GetSwipeDirection(FingerGestures.SwipeDirection.UpRight));
		Assert.Equal("Left", MoveCamera.GetSwipeDirection(FingerGestures.SwipeDirection.DownLeft));
		Assert.Equal("", MoveCamera.GetSwipeDirection(FingerGestures.SwipeDirection.Up));
	}

	[Fact]
	public void BuyingAnAreaOpensItsPlotsAndLiftsTheNextAreasOverlay()
	{
		Play.Load();
		Assert.True(Play.Find("UI/BuyArea3/Abr").activeSelf);
		Assert.False(Play.Find("UI/BuyArea2/Abr").activeSelf);
		BigInteger money = MainGame.Monay;
		Play.Do("click UI/BuyArea2");
		// The area's price is taken at the click, before any wait.
		Assert.Equal(money - new BigInteger("20000000000000000"), MainGame.Monay);
		Play.Do("wait 0.1");
		Assert.False(Play.Find("UI/BuyArea2").activeSelf);
		Assert.True(Play.Find("UI/Plots/Plot5/Buy").activeSelf);
		Assert.False(Play.Find("UI/BuyArea3/Abr").activeSelf);
		Play.Do("click UI/BuyArea3");
		money = MainGame.Monay;
		Play.Do("click UI/BuyArea4");
		// The BuyArea4 click is expected to take no money, leave place[4] false and keep its
		// button shown.
		Assert.Equal(money, MainGame.Monay);
		Assert.False(MainGame.place[4]);
		Assert.True(Play.Find("UI/BuyArea4").activeSelf);
		Play.NoScriptThrew();
	}
}

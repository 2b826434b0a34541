/*
 * Holds the game's economy as static state shared by every script: money with a display copy, gems
 * with a tweened display count, and per-place income totals and multipliers stored as decimal
 * strings. Start fills those string arrays, caches every Shop and ShopNew, keeps the first
 * instance across scene loads and starts a repeating one-second timer. Each tick, get fires the
 * getMonay delegate if any shop has been bought. The static Recive and Use methods are the entry
 * points other scripts call to change balances.
 */
using UnityEngine;

using DG.Tweening;
using ScottGarland;

public class MainGame : MonoBehaviour {
	// -------- Main Set ------
	public static int 		Gem					= 10;
	public static int 		GemShow				= 10;
	public static int 		 bizbotupdate 		= 0;
	/// <summary>
	/// Monay starts large, and MonayShow is reassigned alongside it in ReciveMonay, ReciveMonayAm
	/// and UseMonay.
	/// </summary>
	public static BigInteger Monay				= new BigInteger("100000000000000000");
	public static BigInteger MaxMonay			= new BigInteger(10);
	public static BigInteger MonayShow			= new BigInteger("100000000000000000");
	public static BigInteger	BizbonGlobal	= new BigInteger(1); 
	public static int 		BizBouns			= 1;
	public static int 		MaxBizBot;
	/// <summary>
	/// These arrays hold BigInteger values as decimal text and are indexed by place number.
	/// </summary>
	public static string[] 	BizbonPlace 		= new string[7];
	public static string[] 	MaxMonayPlace		= new string[7];
	public static string[] 	MonaySecond 		= new string[26];
	public static string[] 	MonaySecondPlus 	= new string[26];	
	public static bool[]	 place				= new bool[7];
	public static bool 		Show				= true;
	public static int 		PriceGem			= 1;
	public static string 	EffectUi 			= string.Empty;
	public static MainGame 	Control;
	// ------ Main Set ------


	public static AdviserItem[] 	AdviserHave;


	public static Shop[] 			AllShop;
	public static ShopNew[] 		AllShopNew;






	public delegate void GetMonay();
	public GetMonay getMonay;
	public delegate void BizbotUse();
	public BizbotUse GetUpdateBot;




	void Start () {
		// A second MainGame goes before it can reset the shared statics.
		if(Control != null && Control != this) {
			Destroy(gameObject);
			return;
		}
		// Init Monay
		for(int k = 0; k < MonaySecond.Length; k++) {
			// Every entry must be parseable text, because BizPlace, ReciveMonayPlace and MainUI
			// build a BigInteger from it; MainUI skips "0" entries when summing.
			MonaySecond[k] 	= "0";
		}
		// Init BizbotShow
		for(int k = 0; k < MonaySecondPlus.Length; k++) {
			MonaySecondPlus[k] 	= "0";
		}
		// Init MaxMonay
		for(int k = 0; k < MaxMonayPlace.Length; k++) {
			MaxMonayPlace[k] 	= "0";
		}
		// Init Bizbot place
		for(int k = 0; k < BizbonPlace.Length; k++) {
			// Multipliers start at "1", so BizPlace adds onto a neutral base.
			BizbonPlace[k] 	= "1";
		}
		// Init Land
		place[1] = true;

		AllShop 		= FindObjectsOfType<Shop> ();
		AllShopNew 		= FindObjectsOfType<ShopNew> ();
		// --- Awake Main Point ---
		if(Control == null) {
			DontDestroyOnLoad(gameObject);
			Control = GetComponent<MainGame>();	
		}
		// --- Awake Main Point ---

		DOVirtual.DelayedCall(1.0f, get).SetLoops (-1);
	

	}
	void get () {
		bool anyBought = false;
		foreach(Shop shop in AllShop) {
			if(shop.BUY) {
				anyBought = true;
			}
		}
		foreach(ShopNew shop in AllShopNew) {
			if(shop.BUY) {
				anyBought = true;
			}
		}
		if(anyBought) {
			// A handler must be attached to getMonay before any shop is bought, because invoking a
			// null delegate throws.
			getMonay();
		}
	}
	//===========================================
	public static void BizGlobal(BigInteger _Bizbot) { // All Place
		BizbonGlobal += _Bizbot;
	}
	public static void BizBoun(int _i) {
		BizBouns +=_i;
		bizbotupdate ++;
	}
	public static void BizPlace(int _i,BigInteger _Bizbot) {
		// Parses, adds and stores back as text; for example, "1" plus 4 becomes "5".
		BizbonPlace[_i] = (new BigInteger(BizbonPlace[_i]) + _Bizbot).ToString();
	}
	//===========================================

	// ====== Use Monay ==========
	public static void ReciveMonay(BigInteger _i) {
		Monay +=_i;
		MonayShow = Monay;
		// MaxMonay only ever rises here; UseMonay does not lower it.
		if(MaxMonay < Monay) {
			MaxMonay = Monay;
		}
	}
	public static void ReciveMonayPlace(int _Place,BigInteger _GetMonay) {
		MaxMonayPlace[_Place] =  (new BigInteger(MaxMonayPlace[_Place]) + _GetMonay).ToString();
	}
	public static void UseMonayPlace(int _Place,BigInteger _GetMonay) {
		// Clamps at zero: with "30" stored, using 50 or exactly 30 leaves "0".
		if(new BigInteger(MaxMonayPlace[_Place]) > _GetMonay) {
			MaxMonayPlace[_Place] =  (new BigInteger(MaxMonayPlace[_Place]) - _GetMonay).ToString();
		} else {
			MaxMonayPlace[_Place] =  "0";
		}
	}
	public static void ReciveMonayAm(BigInteger _i) {
		Monay +=_i;
		MonayShow = Monay;
		if(MaxMonay < Monay) {
			MaxMonay = Monay;
		}
	}
	// ===========================
	// ====================
	public static void ReciveGem(int _i) {
		Gem +=_i;
		// GemShow tweens from its current value to Gem over one second, so the shown count lags
		// the real one.
		DOTween.To ( ()=> GemShow, x=> GemShow = x, Gem, 1 );
	}
	public static void UseGem(int _i) {
		Gem -=_i;
		DOTween.To ( ()=> GemShow, x=> GemShow = x, Gem, 1 );
	}
	public static void UseMonay(BigInteger _i) {
		// Only subtracts; callers decide whether the balance covers the cost.
		Monay -=_i;
		MonayShow = Monay;
	}
}

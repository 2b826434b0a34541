/*
 * Each frame, Update opens or closes the window to match OpenMeno, refreshes the price and gem
 * labels, and sets the gem button's state from the balance. UsedGem upgrades the chosen target
 * with gems, spends them and closes the dialog. If gems are short, it closes the dialog and opens
 * the purchase window instead.
 */
using UnityEngine;

/// <summary>
/// Dialog that confirms a gem-paid upgrade of the ShopNew or Shop given through SetAll. The static
/// OpenMeno flag lets any script open or close it.
/// </summary>
public class UseGem : MonoBehaviour {

	GameObject btn;
	UIButton BtnGem;
	UILabel lbnGem;
	UILabel lbnInfo;

	UIPlaySound UPSbtnGem;

	public static bool OpenMeno = false;

	public static int Gem = 0;

	public static ShopNew Base;
	public static Shop BaseShop;

	public purchase purchaseCenter;

	public GameObject UIUseGem;

	public AudioClip ACDisbale;
	public AudioClip ACEnable;

	// Use this for initialization
	void Start () {
		btn = UIUseGem.transform.Find ("ItemBuy/ButtonGem").gameObject;
		BtnGem = UIUseGem.transform.Find ("ItemBuy/ButtonGem").GetComponent<UIButton>();
		lbnGem = UIUseGem.transform.Find ("ItemBuy/ButtonGem/Label").GetComponent<UILabel>();

		lbnInfo = UIUseGem.transform.Find ("ItemBuy/PlaceItem/Label").GetComponent<UILabel> ();

		UPSbtnGem = UIUseGem.transform.Find ("ItemBuy/ButtonGem").GetComponent<UIPlaySound> ();
	}

	// Update is called once per frame
	void Update () {
		// While OpenMeno is false, Closed runs every frame and clears the targets. A SetAll call
		// must therefore be paired with OpenMeno = true before the next Update.
		if (OpenMeno) {
			Open ();
		} else {
			Closed ();
		}

		if (!btn) {
			btn = UIUseGem.transform.Find ("ItemBuy/ButtonGem").gameObject;
		}
		if (!BtnGem) {
			BtnGem = UIUseGem.transform.Find ("ItemBuy/ButtonGem").GetComponent<UIButton> ();
		}
		if (!lbnGem) {
			lbnGem = UIUseGem.transform.Find ("ItemBuy/ButtonGem/Label").GetComponent<UILabel> ();
		}
		if (!lbnInfo) {
			lbnInfo = UIUseGem.transform.Find ("ItemBuy/PlaceItem/Label").GetComponent<UILabel> ();
		}
		if (!UPSbtnGem) {
			UPSbtnGem = UIUseGem.transform.Find ("ItemBuy/ButtonGem").GetComponent<UIPlaySound> ();
		}

		// When both targets are set, Base supplies the price, just as Base is upgraded first in
		// UsedGem.
		if (lbnInfo && (Base || BaseShop)) {
			lbnInfo.text = "Complete Purchase for $ " + (Base ? Base.GetPrice () : BaseShop.GetPrice ()).ToShow (false) + " and " + Gem + " Gems ?";
		}
		
		if(lbnGem) {
			lbnGem.text = Gem.ToString();
		}

		if (BtnGem) {
			// A balance equal to the cost counts as affordable. The button's click sound also
			// switches between the enable clip and the disable clip.
			if (Gem <= MainGame.Gem) {
				BtnGem.state = UIButtonColor.State.Normal;
				UPSbtnGem.audioClip = ACEnable;
			} else {
				BtnGem.state = UIButtonColor.State.Disabled;
				UPSbtnGem.audioClip = ACDisbale;
			}
		}
	}

	public void Closed() {
		UIUseGem.SetActive (false);
		Adviser.AdviserOpen = false;

		OpenMeno = false;

		// Closing drops the targets, so UsedGem does nothing until SetAll is called again.
		Base = null;
		BaseShop = null;
	}
	public void Open() {
		UIUseGem.SetActive (true);
		Adviser.AdviserOpen = true;

		OpenMeno = true;
	}

	public static void SetAll(ShopNew _g,int _i) {
		Base = _g;
		Gem = _i;
	}
	public static void SetAll(Shop _g,int _i) {
		BaseShop = _g;
		Gem = _i;
	}

	public void UsedGem() {
		if (Base != null || BaseShop != null) {
			if (MainGame.Gem >= Gem) {
				if (Base != null) {
					Base.UpgradeWithGem ();
				} else {
					BaseShop.UpgradeWithGem ();
				}
				MainGame.UseGem (Gem);
				Closed ();
			} else {
				Closed ();
				// Without enough gems, the dialog still closes and drops the target before the
				// purchase window opens.
				purchaseCenter.Open ();
			}
		}
	}
}

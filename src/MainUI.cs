/*
 * Each frame, writes the money, income-per-second, bonus and gem labels from MainGame's static
 * state. It also shows the shop camera object only while no base is selected and no window is
 * open. OpenWindow and CloseWindow are static and use cameras cached in Start, so Start must have
 * run before either is called.
 */
using UnityEngine;

using ScottGarland;
using DG.Tweening;

public class MainUI : MonoBehaviour {
	public UILabel 		Monay;

	public UILabel 		MonaySecond;
	public UILabel 		Gem;

	public UILabel 		LbnBonus;
	private BigInteger 	MSecend = new BigInteger(0);
	private BigInteger 	MSecendPlus = new BigInteger(0);

	public GameObject 	_Shopcam;
	public GameObject 	_ShopIcon;
	public GameObject 	_CashIcon;

	public GameObject 	GBonus;

	private static CameraScened[] CamScened;

	public static bool		_Open;
	void Start () {
		CamScened	= FindObjectsOfType<CameraScened> ();
		if(GBonus.activeSelf) {
			GBonus.SetActive (false);
		}
	}

	void Update () {
		Monay.text 		= "$"+MainGame.MonayShow.ToShow(false);
		// Totals are rebuilt from zero every frame; for example, "5" and "20" in MonaySecond give
		// 25 before the booster multiplier.
		MSecend 		= 0;
		MSecendPlus 	= 0;
		for(int i = 0; i < MainGame.MonaySecond.Length; i++) {
			if(MainGame.MonaySecond[i] != "0") {
				MSecend = MSecend + new BigInteger(MainGame.MonaySecond[i]);
			}
		}
		for(int i = 0; i < MainGame.MonaySecondPlus.Length; i++) {
			if(MainGame.MonaySecondPlus[i] != "0") {
				MSecendPlus = MSecendPlus + new BigInteger(MainGame.MonaySecondPlus[i]);
			}
		}
		// The bonus object is only updated while base income is nonzero; at zero income it keeps
		// its previous visibility.
		if(MSecend != 0) {
			MSecend = MSecend * Profitbooster.ProfitX2;
			MonaySecond.text  = "$"+MSecend.ToShow(false) + " / Sec";
			if(MSecendPlus > 0) {
				if(!GBonus.activeSelf) {
					GBonus.SetActive (true);
				}
				LbnBonus.text  = "$" + MSecendPlus.ToShow(false) + " Bonus/Sec";
			} else {
				if(GBonus.activeSelf) {
					GBonus.SetActive (false);
				}
			}
		} else {
			MonaySecond.text  = "$ 0";
		}
		// Gem
		Gem.text  = MainGame.GemShow.ToString();
		// Gem




		// Shop Icon
		if(SelectBase._base == null) {
			if(!_Shopcam.activeSelf && !_Open) {
				// The icons shake only on the frame the shop camera object is switched back on,
				// not on every frame.
				_Shopcam.SetActive(true);
				Shake(_CashIcon);
				Shake(_ShopIcon);
			}
			if(_Shopcam.activeSelf && _Open) {
				_Shopcam.SetActive(false);
			}
		}else {
			if(_Shopcam.activeSelf ) {
				_Shopcam.SetActive(false);
			}
		}
	}
	public void Shake(GameObject _G) {

		// After the shake, scale tweens back to 1 over 0.2 seconds so the icon settles at its
		// normal size.
		_G.transform.DOShakeScale (1f, 0.08f, 10, 90, true).OnComplete (() => {
			_G.transform.DOScale (1, 0.2f);
		});
	}
	public static void OpenWindow()
	{		
		foreach(CameraScened cam in CamScened) {
			cam.gameObject.SetActive(false);
		}
		SelectBase._base = null;
		_Open = true;
	}
	public static void CloseWindow()
	{
		foreach(CameraScened cam in CamScened) {
			cam.gameObject.SetActive(true);
		}
		_Open = false;
		// Passes null as the gesture to the first UnSelectBase found.
		FindObjectOfType<UnSelectBase>().OnTap(null);
	}

}

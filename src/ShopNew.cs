/*
 * Runs one buyable business slot in an idle money game. Until it is bought, the slot shows a buy
 * button. After purchase, a looping DOTween timer pays money into MainGame each time a cycle
 * completes. Start computes the opening price (5 multiplied by 21 once per clone index above 1)
 * and spawns the first building model. Update re-resolves UI references, switches between the buy
 * panel and the main panel, and enables buying only when money exceeds the price. buy creates the
 * Builder stage, charges once and starts the timer. Upgrade and UpgradeWithGem advance the stage
 * through Progress. ChangeAdviser folds adviser bonuses from AdviserInsert.PlaceInsert into price,
 * speed, cash, taps and Bizbot.
 */
using UnityEngine;
using System;
using MK.Toon;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using Lean.Touch;
using bramevo;
using ScottGarland;

/// <summary>
/// References left unassigned in the inspector are found by child path ("Buy", "Buy/Label",
/// "Main/Loader" and so on), so the prefab must keep those child names.
/// </summary>
public class ShopNew : MonoBehaviour {
	/// <summary>
	/// Stays null until the first successful buy; Update, Progress and the adviser helpers
	/// dereference it whenever BUY is true.
	/// </summary>
	Builder _Stage;

	UIButton BtnBuy;
	public Camera camera;
	public Camera CameraMain;
	public Camera ObjCamera;
	public GameObject GBase;
	public GameObject GSprite;
	public GameObject GConter;
	GameObject Gbuy;
	GameObject Gmain;
	GameObject Gibase;
	GameObject GAdds;
	GameObject Complate;
	GameObject UpSpeed;
	UISprite SptBuy;
	UISprite TypeBuy;
	UISprite TypeInfo;
	UISprite SptIcon;
	UISprite IconLoader;
	UILabel LbnBuy;
	AudioSource ADShop;
	AudioSource ADGBase;
	AudioSource UpgradeSound;
	UIPlaySound UPSBuy;
	ParticleSystem PSCashe;
	public AudioClip ACUpgraded;
	public AudioClip ACNotMonay;
	public AudioClip ACBuy;
	public AudioClip ACTap;
	public AudioClip[] ACCash;

	public List<string> info;

	/// <summary>
	/// Building models indexed by the builder counter, which advances each time a model is placed.
	/// </summary>
	public GameObject[] GbaseUpdate = new GameObject[5];
	public GameObject[] GAdd_on = new GameObject[5];
	
	public string type = "Nishabe";
	public string Mode;
	public string Manay;
	public string Btn_spritename; 

	/// <summary>
	/// Index into MainGame.place and MainGame.BizbonPlace, and the value compared with each
	/// adviser's Place.
	/// </summary>
	public int place;
	public int time;
	public int level = 0;
	public int LastMonay;
	public float VuleProgressBarLevel;
	/// <summary>
	/// Runs from 0 to 1 under the Progest tween and is copied into IconLoader.fillAmount by Update.
	/// </summary>
	public float ProgestVlue = 0f;
	public bool shake=false;
	public bool Secend= false;
	public bool btn_Disable;
	public bool BUY = false;
	public bool ShowSpeedUP = false;

	BigInteger _bigmonay = new BigInteger(0);
	BigInteger _bigprice = new BigInteger (0);
	BigInteger _StartPrice = new BigInteger (0);
	BigInteger _monayPlus = new BigInteger(0);
	BigInteger _BizbotPlus = new BigInteger(0);
	public BigInteger GetMonay = new BigInteger (0);
	public BigInteger TapsPlus = new BigInteger(0);

	bool BaseScale = false;
	bool show= false;
	float GStartScale;
	float endup;

	Tween Progest;
	/// <summary>
	/// Acts both as the price exponent in Start and as the index into MainGame.MonaySecond and
	/// MonaySecondPlus.
	/// </summary>
	public int NumberClone;
	public System.TimeSpan TString;

	int EndCount = 0;
	int builder = 0;
	/// <summary>
	/// Cycle length in seconds after adviser reductions; GetSpeed returns 0 before purchase.
	/// </summary>
	int _speed;
	/// <summary>
	/// Stage time captured at purchase; the tween keeps this duration and only its timeScale
	/// changes later.
	/// </summary>
	int _startTime;
	bool _Pflage1 = false;
	bool _Pflage2 = false;
	bool _Pflage3 = false;

	Vector2 screenPos;

	void Start(){
		// With NumberClone 1 the price is 5, with 2 it is 105, and with 3 it is 2205; values of 1
		// or lower leave it at 5.
		BigInteger _price = new BigInteger (5);
		for (int x = 1; x < NumberClone; x++) {
			_price *= 21;
		}
		_StartPrice = _price;
		_bigprice = _price;
		// Manay must hold a numeric string; it becomes the base income handed to Builder on
		// purchase.
		_bigmonay = new BigInteger (Manay);
		info = new List<string>();
		if (!Gbuy) {
			Gbuy = transform.Find ("Buy").gameObject;
		}
		if (!Complate) {
			Complate = transform.Find ("Main/Complate").gameObject;
		}
		if (!TypeBuy) {
			TypeBuy = transform.Find ("Buy/Type").gameObject.GetComponent<UISprite>();
		}
		if (!UpSpeed) {
			UpSpeed = transform.Find ("Main/Speed").gameObject;
		}
		if (!SptBuy) {
			SptBuy = transform.Find ("Buy").gameObject.GetComponent<UISprite>();
		}
		if (!BtnBuy) {
			BtnBuy = transform.Find ("Buy").gameObject.GetComponent<UIButton>();
		}
		if (!LbnBuy) {
			LbnBuy = transform.Find ("Buy/Label").gameObject.GetComponent<UILabel>();
		}
		if (!UPSBuy) {
			UPSBuy = transform.Find ("Buy").gameObject.GetComponent<UIPlaySound>();
		}
		if (!SptIcon) {
			SptIcon = transform.Find ("Main/IconBase").gameObject.GetComponent<UISprite>();
		}
		if (!IconLoader) {
			IconLoader = transform.Find ("Main/Loader").gameObject.GetComponent<UISprite>();
		}
		if (!UpgradeSound) {
			UpgradeSound = transform.Find ("Main/UpgradeSound").gameObject.GetComponent<AudioSource>();
		}
		if (!ADShop) {
			ADShop = GetComponent<AudioSource>();
		}
		if (!PSCashe && GSprite) {
			PSCashe = GSprite.GetComponent<ParticleSystem> ();
		}
		if (!ADGBase && GSprite) {
			ADGBase = GSprite.GetComponent<AudioSource> ();
		}
		if (!ObjCamera) {
			ObjCamera = transform.Find ("Camera").GetComponent<Camera> ();
		}
		if (PSCashe) {
			PSCashe.loop = false;
			PSCashe.Stop ();
		}
		if (TypeBuy) {
			TypeBuy.spriteName = type;
		}
		if (SptIcon) {
			SptIcon.spriteName = type;
		}
		// Stored so Shake can return the building to its original uniform scale.
		GStartScale = GBase.transform.localScale.x;
		if (!BUY) {
			// builder starts at 0, so Start takes this branch. It places model 0 slightly above
			// the base, copies the preview camera pose from a child named "LOC" when one exists,
			// and moves the model to the "Home" layer.
			if (builder < 5) {
				Gibase = Instantiate (GbaseUpdate [builder], GBase.transform.position + new Vector3 (0, 0.05f, 0), GBase.transform.rotation);
				if (GAdd_on [builder]) {
					GAdds = Instantiate (GAdd_on [builder], GBase.transform.position + new Vector3 (0f, 0.05f, 0f), GBase.transform.rotation);
				}
				if (Gibase.transform.Find ("LOC")) {
					ObjCamera.transform.position = Gibase.transform.Find ("LOC").position;
					ObjCamera.transform.rotation = Gibase.transform.Find ("LOC").rotation;
				}
				ChangeLayersRecursively (Gibase.transform, "Home");
					builder++;
			} else {
				Gibase = Instantiate (GbaseUpdate [5], GBase.transform.position, GBase.transform.rotation);
				if (GAdd_on [builder]) {
					GAdds = Instantiate (GAdd_on [builder], GBase.transform.position + new Vector3 (0f, 0.05f, 0f), GBase.transform.rotation);
				}
				ChangeLayersRecursively (Gibase.transform, "Home");
				if (Gibase.transform.Find ("LOC")) {
					ObjCamera.transform.position = Gibase.transform.Find ("LOC").position;
					ObjCamera.transform.rotation = Gibase.transform.Find ("LOC").rotation;
				}
			}
		}
	}
	/// <summary>
	/// Depth-first walk that puts the object and every descendant on the named layer.
	/// </summary>
	public void ChangeLayersRecursively(Transform trans, string name)
	{
		trans.gameObject.layer = LayerMask.NameToLayer(name);
		foreach (Transform child in trans)
		{
			ChangeLayersRecursively(child, name);
		}
	}
	/// <summary>
	/// Missing references are looked up again every frame because a destroyed Unity object compares
	/// equal to null.
	/// </summary>
	void Update(){
		if (!Gbuy) {
			Gbuy = transform.Find ("Buy").gameObject;
		}
		if (!Gmain) {
			Gmain = transform.Find ("Main").gameObject;
		}
		if (!Complate) {
			Complate = transform.Find ("Main/Complate").gameObject;
		}
		if (!UpSpeed) {
			UpSpeed = transform.Find ("Main/Speed").gameObject;
		}
		if (!TypeBuy) {
			TypeBuy = transform.Find ("Buy/Type").gameObject.GetComponent<UISprite>();
		}
		if (TypeBuy) {
			TypeBuy.spriteName = type;
		}
		if (!SptBuy) {
			SptBuy = transform.Find ("Buy").gameObject.GetComponent<UISprite>();
		}
		if (!BtnBuy) {
			BtnBuy = transform.Find ("Buy").gameObject.GetComponent<UIButton> ();
		}
		if (!LbnBuy) {
			LbnBuy = transform.Find ("Buy/Label").gameObject.GetComponent<UILabel>();
		}
		if (!UPSBuy) {
			UPSBuy = transform.Find ("Buy").gameObject.GetComponent<UIPlaySound>();
		}
		if (!SptIcon) {
			SptIcon = transform.Find ("Main/IconBase").gameObject.GetComponent<UISprite>();
		}
		if (!IconLoader) {
			IconLoader = transform.Find ("Main/Loader").gameObject.GetComponent<UISprite>();
		}
		if (!UpgradeSound) {
			UpgradeSound = transform.Find ("Main/UpgradeSound").gameObject.GetComponent<AudioSource>();
		}
		if (!ADShop) {
			ADShop = GetComponent<AudioSource>();
		}
		if (!PSCashe && GSprite) {
			PSCashe = GSprite.GetComponent<ParticleSystem> ();
		}
		if (!ADGBase && GSprite) {
			ADGBase = GSprite.GetComponent<AudioSource> ();
		}
		if (!ObjCamera) {
			ObjCamera = transform.Find ("Camera").GetComponent<Camera> ();
		}
		if (BtnBuy) {
			if (!BUY) {
				// Money exactly equal to the price leaves the button disabled, matching the strict
				// check in buy.
				if ((MainGame.Monay > _bigprice) && MainGame.place[place]) {
					BtnBuy.state = UIButtonColor.State.Normal;
					UPSBuy.audioClip = ACBuy;
				} else {
					BtnBuy.state = UIButtonColor.State.Disabled;
					UPSBuy.audioClip = ACNotMonay;
				}
			}
		}
		if (LbnBuy) {
			LbnBuy.text = "$" + _bigprice.ToShow (false);
		}
		if (info != null) {
			info.Clear ();
		}
		// Once bought, the buy panel is hidden and the displayed time mirrors the adviser-adjusted
		// cycle length.
		if (BUY) {
			level =_Stage.level;
			if(_speed > 0){
				time = _speed;
			}else{
				time = 0;
			}
			if (_Stage.Price <= MainGame.Monay) {
				btn_Disable = false;
			} else {
				btn_Disable = true;
			}
			Gbuy.SetActive (false);
			Gmain.SetActive (true);
			// Levels 24, 49, 74 and so on use the yellow sprite; the next upgrade lands on a
			// multiple of 25, the same case in which Upgrade opens the gem menu.
			if ((_Stage.Level + 1) % 25 == 0) {
				Btn_spritename = "UpgradeButton_Yellow";
			} else {
				Btn_spritename = "UpgradeButton";
			}
		} else if (MainGame.place [place]) {
			Gbuy.SetActive (true);
		} else {
			Gbuy.SetActive (false);
			Gmain.SetActive (false);
		}
		// A stage time of 0 shows the complete marker and a full loader; otherwise the loader
		// follows the timer.
		if (_Stage != null) {
			if (_Stage.time != 0f) {
				Complate.SetActive (false);
				if(!BaseScale){
					IconLoader.fillAmount = ProgestVlue;
				}else{
					IconLoader.fillAmount = 1f;
				}
			} else {
				Complate.SetActive (true);
				IconLoader.fillAmount = 1f;
			}
		}
		// Called every frame so the panel keeps following the base as the main camera moves.
		Display (GBase.transform.position);
	}
	/// <summary>
	/// Handler for MainGame.Control.getMonay, subscribed in buy. When the stage time drops below 1,
	/// it stops the running tween, fills the bar and pays out through reset.
	/// </summary>
	void Getmonay(){
		if (_Stage.time < 1) {
			if (Progest.IsPlaying ()) {
				Progest.Kill ();
				ProgestVlue = 1f;
			}
			reset ();
		}
	}
	/// <summary>
	/// A first call with money strictly above the price creates the stage and charges the price.
	/// Later calls, with BUY already true, restart the timer and recompute income without charging
	/// again. With too little money, the call shakes the panel and clears the current selection.
	/// </summary>
	public void buy(){
		if (MainGame.Monay > _bigprice) {
			if (_Stage == null) {
				_Stage = new Builder (1, time, 1, _bigprice, _bigmonay, NumberClone);
			}
			GetMonay = SetLastMonay ();
			if (!BUY) {
				BUY = true;
				MainGame.UseMonay (_bigprice);
				MainGame.UseMonayPlace (place, _bigprice);
			}
			// The bar restarts from empty so the new timer and the loader agree.
			_startTime = _Stage.time;
			ProgestVlue = 0f;
			// 0.04 is one twenty-fifth, one step of the bar that fills across 25 upgrade levels.
			VuleProgressBarLevel = 0.04f;
			// Loops forever; each completed cycle of _startTime seconds calls reset, which pays
			// out once. The speed from advisers is applied later through timeScale, not by
			// changing this duration. A repeat call replaces the running timer.
			if (Progest != null) {
				Progest.Kill ();
			}
			Progest = DOTween.To (() => ProgestVlue, x => ProgestVlue = x, 1, _startTime).SetEase (Ease.Linear).SetLoops (-1, LoopType.Restart).OnStepComplete (reset);
			ChangeAdviser ();
			if (MainGame.Control != null) {
				// Subscribes to the game control's payout event, once however often buy is called.
				MainGame.Control.getMonay -= Getmonay;
				MainGame.Control.getMonay += Getmonay;
			}
			// Shows this slot's preview camera as soon as it is owned.
			ObjCamera.gameObject.SetActive (true);

		} else {
			transform.DOShakePosition (0.1f, 3f, 10, 90f, false);
			SelectBase._base = null;
		}
	}
	/// <summary>
	/// Runs after each stage upgrade. At level 100 or higher only the last two digits count: level
	/// 237 gives 37, which is not a multiple of 25, so the bar advances; 250 gives 50 and refreshes
	/// speed; 300 gives 0, which refreshes speed and also swaps the building model.
	/// </summary>
	void Progress(){
		if (_Stage.Level > 99) {
			EndCount = Convert.ToInt16 (_Stage.Level.ToString ().Substring (_Stage.Level.ToString ().Length - 2, 2));
		}
		if (_Stage.Level < 100) {
			// Below 100, levels 25, 50 and 75 recompute speed, empty the bar and flash the speed
			// marker for one second.
			if (_Stage.Level % 25 == 0) {
				_speed = GetSpeed ();
				VuleProgressBarLevel = 0;
				UpSpeed.SetActive (true);
				ShowSpeedUP = true;
				DOVirtual.DelayedCall (1f, delegate() {
					UpSpeed.SetActive (false);
					ShowSpeedUP = false;
				});
			} else {
				VuleProgressBarLevel += 0.04f;
			}
		} else {
			if (EndCount % 25 == 0) {
				_speed = GetSpeed ();
				VuleProgressBarLevel = 0;
				UpSpeed.SetActive (true);
				ShowSpeedUP = true;
				DOVirtual.DelayedCall (1f, delegate() {
					UpSpeed.SetActive (false);
					ShowSpeedUP = false;
				});
			} else {
				VuleProgressBarLevel += 0.04f;
			}
			if (EndCount == 0) {
				// The old model shrinks flat over 0.2 seconds, then it and its add-on are
				// destroyed and the next model is spawned on the base. It is collapsed instantly,
				// shaken and scaled back to 1 so it appears to pop up.
				Gibase.transform.DOScaleY (0, 0.2f).OnComplete (() => {
					Destroy (Gibase);
					Destroy (GAdds);
					UpgradeSound.Play ();
					if (builder < 5) {
						Gibase = Instantiate (GbaseUpdate [builder], GBase.transform.position, GBase.transform.rotation);
						if (GAdd_on [builder]) {
							GAdds = Instantiate (GAdd_on [builder], GBase.transform.position + new Vector3 (0f, 0.05f, 0f), GBase.transform.rotation);
						}
						ChangeLayersRecursively (Gibase.transform, "Home");
						ObjCamera.transform.position = Gibase.transform.Find ("LOC").position;
						ObjCamera.transform.rotation = Gibase.transform.Find ("LOC").rotation;
						builder++;
					} else {
						Gibase = Instantiate (GbaseUpdate [5], GBase.transform.position, GBase.transform.rotation);
						if (GAdd_on [builder]) {
							GAdds = Instantiate (GAdd_on [builder], GBase.transform.position + new Vector3 (0f, 0.05f, 0f), GBase.transform.rotation);
						}
						ChangeLayersRecursively (Gibase.transform, "Home");
						ObjCamera.transform.position = Gibase.transform.Find ("LOC").position;
						ObjCamera.transform.rotation = Gibase.transform.Find ("LOC").rotation;
					}
					Gibase.transform.DOScaleY (0, 0);
					Gibase.transform.DOShakeScale (0.15f, 1, 5, 45, true).OnComplete (() => {
						Gibase.transform.DOScale (1, 0.15f).SetEase (Ease.InOutCirc);
					});
				});

			}
		}
		// The per-second income values are republished after every level change.
		GetMonayScendValue ();

	}
	
	/// <summary>
	/// Precondition: _Stage exists and Progest has been created, which is why ChangeAdviser calls
	/// this only after purchase. A zero stage time skips the division in GettimeScale and shows a
	/// full bar instead.
	/// </summary>
	void TimeScale(){
		TString = TimeSpan.FromSeconds (_speed);
		if (_Stage.time != 0f) {
			Progest.timeScale = GettimeScale ();
		} else {
			ProgestVlue = 1f;
		}
	}

	/// <summary>
	/// When _speed exceeds the stage time, for example 15 over 10, scaleSpeed becomes 0.5. A _speed
	/// of 0 gives scaleSpeed 1. The stage time must be nonzero, which TimeScale checks.
	/// </summary>
	float GettimeScale(){
		float scaleSpeed = 0;
		float scaleTime = 0;
		if (_speed > _Stage.time) {
			scaleSpeed = ((float)_speed / _Stage.time) - 1;
		} else {
			scaleSpeed = 1 - ((float)_speed / _Stage.time);
		}
		// Worked example: _startTime 10 and _Stage.time 10 with _speed 8 give scaleSpeed 1 - 0.8 =
		// 0.2 and scaleTime 1, so 1.2. Equal time and speed return scaleTime alone.
		scaleTime = (float)_startTime / _Stage.time;
		if (_Stage.time != _speed) {
			return scaleTime + scaleSpeed;
		} else {
			return scaleTime;
		}
	}
	/// <summary>
	/// Income equals (M + M·bizbotupdate + M·BizBouns) · BizbonGlobal · BizbonPlace[place] +
	/// _BizbotPlus, where M is the stage money. For example, M 100, bizbotupdate 1, BizBouns 2,
	/// global 1, place factor 3 and no Bizbot give 400 · 3 = 1200.
	/// </summary>
	BigInteger SetLastMonay(){
		BigInteger lastmonay = _Stage.Money;
		lastmonay *= MainGame.BizBouns;
		return (_Stage.Money + (_Stage.Money * MainGame.bizbotupdate) + lastmonay) * MainGame.BizbonGlobal * new BigInteger (MainGame.BizbonPlace[place]) + _BizbotPlus;
	}

	/// <summary>
	/// Wobbles the building, then eases it back to the scale recorded in Start.
	/// </summary>
	public void Shake(){
		Gibase.transform.DOShakeScale (1, 0.08f, 10, 90, true).OnComplete (() => {
			Gibase.transform.DOScale (GStartScale, 0.2f);
		});
	}
	/// <summary>
	/// One payout. Income and adviser bonuses are recomputed first. The doubled income plus the
	/// cash bonus is credited to both the global total and this place's total, and the same amount
	/// is shown on a floating label.
	/// </summary>
	void reset(){
		GetMonay = SetLastMonay ();
		_monayPlus = GetCash ();
		TapsPlus = GetTaps ();
		ChangeAdviser ();
			MainGame.ReciveMonay (GetMonay* Profitbooster.ProfitX2 + _monayPlus);
			MainGame.ReciveMonayPlace (place, GetMonay* Profitbooster.ProfitX2 + _monayPlus);
			GameObject Conter = Instantiate(GConter,transform);
		Conter.GetComponent<UILabel> ().text = "$ " + ((GetMonay * Profitbooster.ProfitX2) + _monayPlus).ToShow(false) ;
		// The tween on endup works only as a 0.8 second timer that destroys the label.
		DOTween.To (() => endup, x => endup = x, -60, 0.8f).OnComplete (() => {
			Destroy(Conter);
		});
		// The particle effect loops briefly and is turned off after 0.3 seconds, so each payout
		// gives a short burst. The cash sound plays only when the camera's current place is this
		// slot.
		if (GSprite) {
			PSCashe.loop = true;
			int Ran = UnityEngine.Random.Range (0, ACCash.Length);
			if(!PSCashe.loop){
				PSCashe.Play();
			}
			if(!PSCashe.isPlaying) {
				PSCashe.Play();
			}
			ADGBase.clip = ACCash [Ran];
			if (MoveCamera.Place == place) {
				ADGBase.Play ();
			}
			DOVirtual.DelayedCall (0.3f, delegate() {
				PSCashe.loop = false;
			});
		}
		GetMonayScendValue ();
	}
	/// <summary>
	/// Publishes income per second as a string. BigInteger division truncates: 1200 over a cycle of
	/// 8 gives "150". With zero time, income or speed, the raw amount is stored instead.
	/// </summary>
	void GetMonayScendValue(){
		GetMonay = SetLastMonay();
		if (_Stage.time != 0 && GetMonay != 0 && _speed != 0) {
			MainGame.MonaySecond [NumberClone] = (GetMonay / _speed).ToString();
		} else {
			MainGame.MonaySecond [NumberClone] = GetMonay.ToString();
		}
		if (_Stage.time != 0 && _monayPlus != 0 && _speed != 0) {
			MainGame.MonaySecondPlus [NumberClone] = ((_monayPlus + _BizbotPlus) / _speed).ToString ();
		} else {
			MainGame.MonaySecondPlus [NumberClone] = (_monayPlus + _BizbotPlus).ToString();
		}
	}

	/// <summary>
	/// Reacts only to taps that started on this base, once bought and while MainUI is closed. It
	/// shakes unless this slot is already selected, then selects it and shows its camera.
	/// </summary>
	public void OnTap(TapGesture gesture){
		GameObject StartedSelectable = gesture.StartSelection;
		if ((StartedSelectable == GBase) && BUY && !MainUI._Open) {
			if(SelectBase._base != null){
				if(SelectBase._base.gameObject != this.gameObject){
					Shake();
				}
			}else{
				Shake();
			}
			SelectBase._base = this.GetComponent<ShopNew>();
			ObjCamera.gameObject.SetActive (true);
		} else {
			Debug.Log("OnTap ShopNew");
		}
	}
	/// <summary>
	/// A tap that starts elsewhere hides this camera unless this slot is the current selection.
	/// </summary>
	public void NotTap(TapGesture gesture){
		GameObject StartedSelectable = gesture.StartSelection;
		if ((StartedSelectable != GBase)) {
			if(SelectBase._base != null){
				if(SelectBase._base.gameObject != this.gameObject){
					ObjCamera.gameObject.SetActive (false);
				}
			}else{
				ObjCamera.gameObject.SetActive (false);
			}
		} 
	}
	/// <summary>
	/// Same rule as NotTap, applied to swipes.
	/// </summary>
	public void NotSwipe(SwipeGesture gesture){
		GameObject StartedSelectable = gesture.StartSelection;
		if ((StartedSelectable != GBase)) {
			if(SelectBase._base != null){
				if(SelectBase._base.gameObject != this.gameObject){
					ObjCamera.gameObject.SetActive (false);
				}
			}else{
				ObjCamera.gameObject.SetActive (false);
			}
		}
	}


	public void Taps () {
		SetAudio ("Taps");
		if (!ADShop.isPlaying) {
			ADShop.Play ();
		}
	}
	/// <summary>
	/// With enough money (equal counts here), it upgrades, runs Progress and plays a spawned effect
	/// that rises 0.5 over 0.2 seconds before being destroyed. Otherwise it shakes this panel and
	/// _B, with the shake flag preventing overlapping shakes.
	/// </summary>
	public void Upgrade(GameObject _G,GameObject _B){
		if (_Stage.Price <= MainGame.Monay) {
			_Stage.Upgrade ();
			Progress ();
			GameObject _UPLEG = Instantiate (_G, GBase.transform.position , GBase.transform.rotation);
			_UPLEG.transform.DOLocalMoveY(0.5f, 0.2f).OnComplete (() => {
				Destroy(_UPLEG);
			});
		} else {
			if(!shake){
				shake = true;
				transform.DOShakePosition (0.1f,5f,10,90f,false).OnComplete(()=>{
					shake = false;
				});
				_B.transform.DOShakePosition (0.1f,5f,10,90f,false).OnComplete(()=>{
					shake = false;
				});
			}
			// When the next level is a multiple of 25, the gem menu opens with this slot and code
			// 4.
			if ((_Stage.Level + 1) % 25 == 0) {
				UseGem.SetAll (GetComponent<ShopNew> (), 4);
				UseGem.OpenMeno = true;
			}
		}
	}
	/// <summary>
	/// Advances the stage through its gem path; no money check is made here.
	/// </summary>
	public void UpgradeWithGem(){
		_Stage.UpgradewithGem ();
		Progress ();
	}
	/// <summary>
	/// Converts the world point to main-camera screen space, moves it 55 pixels down, and maps it
	/// back through the UI camera.
	/// </summary>
	public void Display (Vector3 pos) {
		gameObject.SetActive(true);
		screenPos = CameraMain.WorldToScreenPoint (pos);
		screenPos.y -= 55;
		gameObject.transform.position = camera.ScreenToWorldPoint (screenPos);
	}

	public void SetAudio(string _St){
		switch( _St ){
		case "tap" : ADShop.clip= ACTap	;break;
		case "buy" : ADShop.clip= ACBuy	;break;
		case "Disable" : ADShop.clip= ACNotMonay	;break;
		default : ADShop.clip= ACBuy ;break;
		}
		ADShop.clip = ACTap;
	}

	/// <summary>
	/// Sums the cost percentages of advisers whose mode matches (or is "All") and whose place
	/// equals this one exactly, capping the discount at 80. Division happens before multiplication:
	/// price 1000 with cost 30 gives 700, price 150 gives 120, and a cost of 95 on 1000 gives 200.
	/// Before purchase the start price is used; a non-positive price returns 0.
	/// </summary>
	public BigInteger GetPrice(){
		int cost = 0;
		BigInteger lastprice = new BigInteger (0);
		if (AdviserInsert.PlaceInsert [0].Mode == Mode || AdviserInsert.PlaceInsert [0].Mode == "All") {
			if (AdviserInsert.PlaceInsert [0].Place == place) {
				cost += AdviserInsert.PlaceInsert [0].cost;
			}
		}
		if (AdviserInsert.PlaceInsert [1].Mode == Mode || AdviserInsert.PlaceInsert [1].Mode == "All") {
			if (AdviserInsert.PlaceInsert [1].Place == place) {
				cost += AdviserInsert.PlaceInsert [1].cost;
			}
		} 
		if (AdviserInsert.PlaceInsert [2].Mode == Mode || AdviserInsert.PlaceInsert [2].Mode == "All") {
			if (AdviserInsert.PlaceInsert [2].Place == place) {
				cost += AdviserInsert.PlaceInsert [2].cost;
			}

		} 
		if (BUY) {
			if (_Stage.price > 0) {
				if (cost < 80) {
					if (cost != 0) {
						lastprice = _Stage.price - ((_Stage.price / 100) * cost);
					} else {
						lastprice = _Stage.price;
					}
				} else {
					lastprice = _Stage.price - ((_Stage.price / 100) * 80);
				}
			}

		} else {
			if (_StartPrice > 0) {
				if (cost < 80) {
					if (cost != 0) {
						lastprice = _StartPrice - ((_StartPrice / 100) * cost);
					} else {
						lastprice = _StartPrice;
					}
				} else {
					lastprice = _StartPrice - ((_StartPrice / 100) * 80);
				}
			}
		}
		return lastprice;
	}

	/// <summary>
	/// Shortens the stage time by the summed speed percentage: time 10 with speed 20 gives 10 −
	/// (int)2.0 = 8, and speed 100 gives 0. The local time hides the field of the same name. The
	/// result is 0 before purchase.
	/// </summary>
	public int GetSpeed(){
		int speed =0;
		int time = 0;
		if (AdviserInsert.PlaceInsert [0].Mode == Mode || AdviserInsert.PlaceInsert [0].Mode == "All") {
			// An adviser counts for speed, cash, taps and Bizbot when it is on this place or when
			// its own place is 0. Price uses only the place match.
			if (AdviserInsert.PlaceInsert [0].Place == place || AdviserInsert.PlaceInsert [0].Place == 0) {
				speed += AdviserInsert.PlaceInsert [0].Speed;
			}
		} 
		if (AdviserInsert.PlaceInsert [1].Mode == Mode || AdviserInsert.PlaceInsert [1].Mode == "All") {
			if (AdviserInsert.PlaceInsert [1].Place == place || AdviserInsert.PlaceInsert [1].Place == 0) {
				speed +=AdviserInsert.PlaceInsert [1].Speed;
			}
		} 
		if (AdviserInsert.PlaceInsert [2].Mode == Mode || AdviserInsert.PlaceInsert [2].Mode == "All") {
			if (AdviserInsert.PlaceInsert [2].Place == place || AdviserInsert.PlaceInsert [2].Place == 0) {
				speed += AdviserInsert.PlaceInsert [2].Speed;
			}
		} 
		if (BUY) {
			if(speed != 0){
				time = _Stage.time -(int)((_Stage.time / 100f) * speed);
			}else{
				time = _Stage.time;
			}
		}
		return time;
	}
	/// <summary>
	/// Cash bonus as a percentage of current income: GetMonay 1200 with cash 10 gives (1200 / 100)
	/// · 10 = 120. The result is 0 before purchase or when income is 0.
	/// </summary>
	BigInteger GetCash(){
		BigInteger Bigcash = new BigInteger (0);
		BigInteger montPlus = new BigInteger (0);

		if (AdviserInsert.PlaceInsert [0].Mode == Mode || AdviserInsert.PlaceInsert [0].Mode == "All") {
			if (AdviserInsert.PlaceInsert [0].Place == place || AdviserInsert.PlaceInsert [0].Place == 0) {
				Bigcash += AdviserInsert.PlaceInsert [0].cash;
			}
		} 
		if (AdviserInsert.PlaceInsert [1].Mode == Mode || AdviserInsert.PlaceInsert [1].Mode == "All") {
			if (AdviserInsert.PlaceInsert [1].Place == place || AdviserInsert.PlaceInsert [1].Place == 0) {
				Bigcash += AdviserInsert.PlaceInsert [1].cash;
			}
		} 
		if (AdviserInsert.PlaceInsert [2].Mode == Mode || AdviserInsert.PlaceInsert [2].Mode == "All") {
			if (AdviserInsert.PlaceInsert [2].Place == place || AdviserInsert.PlaceInsert [2].Place == 0) {
				Bigcash += AdviserInsert.PlaceInsert [2].cash;
			}
		} 
		if (BUY && GetMonay != 0) {
			if (Bigcash != 0) {
				montPlus = (GetMonay / 100) * Bigcash;
			}
			print ("monayplus :" + montPlus);
		}
		return montPlus;
	}
	/// <summary>
	/// Like GetCash but then spread over the cycle: 120 with a _speed of 8 gives 15.
	/// </summary>
	BigInteger GetTaps(){
		BigInteger Bigtaps = new BigInteger (0);
		BigInteger montPlus = new BigInteger (0);
		if (AdviserInsert.PlaceInsert [0].Mode == Mode || AdviserInsert.PlaceInsert [0].Mode == "All") {
			if (AdviserInsert.PlaceInsert [0].Place == place || AdviserInsert.PlaceInsert [0].Place == 0) {
				Bigtaps += AdviserInsert.PlaceInsert [0].tap;
			}
		} 
		if (AdviserInsert.PlaceInsert [1].Mode == Mode || AdviserInsert.PlaceInsert [1].Mode == "All") {
			if (AdviserInsert.PlaceInsert [1].Place == place || AdviserInsert.PlaceInsert [1].Place == 0) {
				Bigtaps += AdviserInsert.PlaceInsert [1].tap;
			}
		} 
		if (AdviserInsert.PlaceInsert [2].Mode == Mode || AdviserInsert.PlaceInsert [2].Mode == "All") {
			if (AdviserInsert.PlaceInsert [2].Place == place || AdviserInsert.PlaceInsert [2].Place == 0) {
				Bigtaps += AdviserInsert.PlaceInsert [2].tap;
			}
		} 
		if(BUY && Bigtaps != 0){
			if (GetMonay != 0) {
				montPlus = (GetMonay / 100) * Bigtaps;
			}
			if (montPlus != 0 && _speed != 0) {
				montPlus = montPlus / _speed;
			}
		}
		return montPlus;
	}
	/// <summary>
	/// Takes the summed Bizbot percentage of base income before the global and place multipliers,
	/// so it adds to, rather than scales with, those factors.
	/// </summary>
	BigInteger GetBizbot(){
		int bizbot = 0;
		BigInteger montPlus = new BigInteger(0);
		if (AdviserInsert.PlaceInsert [0].Mode == Mode || AdviserInsert.PlaceInsert [0].Mode == "All") {
			if (AdviserInsert.PlaceInsert [0].Place == place || AdviserInsert.PlaceInsert [0].Place == 0) {
				bizbot += AdviserInsert.PlaceInsert [0].Bizbot;
			}
		} 
		if (AdviserInsert.PlaceInsert [1].Mode == Mode || AdviserInsert.PlaceInsert [1].Mode == "All") {
			if (AdviserInsert.PlaceInsert [1].Place == place || AdviserInsert.PlaceInsert [1].Place == 0) {
				bizbot += AdviserInsert.PlaceInsert [1].Bizbot;
			}
		} 
		if (AdviserInsert.PlaceInsert [2].Mode == Mode || AdviserInsert.PlaceInsert [2].Mode == "All") {
			if (AdviserInsert.PlaceInsert [2].Place == place || AdviserInsert.PlaceInsert [2].Place == 0) {
				bizbot += AdviserInsert.PlaceInsert [2].Bizbot;
			}
		} 
		if (BUY) {
			BigInteger lastmonay = _Stage.Money;
			lastmonay *= MainGame.BizBouns;
			if (_Stage.Money != 0) {
				montPlus = ((_Stage.Money + (_Stage.Money * MainGame.bizbotupdate)+ lastmonay) / 100) * bizbot;
			}
			print ("BizbotPlus :" + montPlus);
		}
		return montPlus;
	}
	/// <summary>
	/// Price is always refreshed. Speed, timer scale and the cash, tap and Bizbot bonuses apply
	/// only after purchase, once _Stage and Progest exist.
	/// </summary>
	public void ChangeAdviser(){
		_bigprice = GetPrice ();
		_speed = GetSpeed ();
		if (BUY) {
			TimeScale ();
			_monayPlus = GetCash ();
			TapsPlus = GetTaps ();
			_BizbotPlus = GetBizbot ();
		}
	}

}

/*
 * Runs a scrolling prize strip. Open shows the paid-spin offer, restarts every RandomSpine item
 * and colours the price buttons by what the player can afford. A spin, from Space or a paid
 * restart, sets spinning, starts the items, then scrolls the _Spine strip over 8 s along a
 * randomly chosen curve with a tick sound, and ends by running ChoseSpine.Scaled. ChoseSpine
 * raises choseSpin, which makes callback show or hide the result window and the button bar.
 * _reSpin remembers the last paid option so that ReSpin can repeat it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class SpinLine : MonoBehaviour {

    /// <summary>
    /// Each spin picks one of these curves at random and evaluates it from 0 to 1 over the spin's
    /// duration. Its output scales the 7986-unit travel of the strip.
    /// </summary>
    public List<AnimationCurve> animationCurves;
	/// <summary>
	/// Holds the last paid option and is shared by all instances: 1 costs 20 Monay, 2 costs 50 gems
	/// and 3 costs 150 gems. It stays 0 until a paid spin succeeds, and while it is 0 ReSpin does
	/// nothing.
	/// </summary>
	public static int _reSpin = 0;

	bool spinning;
    int randomTime;   
	RandomSpine[] randomspine;
	/// <summary>
	/// These items start one at a time, each with its own sound, before the items found under
	/// _Spine/Other.
	/// </summary>
	public RandomSpine[] randomspineStarter;

	ChoseSpine choseSpine;
    AudioSource AudioSource;

    GameObject WindowsAdviser;
    GameObject ButtonDown;
	GameObject spin;
	GameObject windowsget;

	UIButton SpinMonay;
	UIButton SpinGem50;
	UIButton SpinGem150;
	UIButton btnReSpin;

	UILabel lbnRespin;

	public purchase purchaseCenter;

	/// <summary>
	/// The strip scrolls along local X from StartmoveX to EndmoveX, a travel of 7986 units per
	/// spin.
	/// </summary>
	float StartmoveX = 518;
	float EndmoveX = 8504;

    void Start () {
        spinning = false;
		spin = transform.Find("_Spine").gameObject;
		randomspine = transform.Find("_Spine/Other").GetComponentsInChildren<RandomSpine>();
        AudioSource = GetComponent<AudioSource>();

		choseSpine = transform.Find("_Spine/Other").GetComponentInChildren<ChoseSpine>();

		WindowsAdviser = transform.Find ("WindowAdviser").gameObject;
		ButtonDown = transform.Find ("ButtonDown").gameObject;

		windowsget = transform.Find ("GetAdviser").gameObject;

		SpinMonay = transform.Find ("GetAdviser/L1/BtnGet").GetComponent<UIButton> ();
		SpinGem50 = transform.Find ("GetAdviser/L2/BtnGet").GetComponent<UIButton> ();
		SpinGem150 = transform.Find ("GetAdviser/L3/BtnGet").GetComponent<UIButton> ();
		btnReSpin = transform.Find ("ButtonDown/ReSpine").GetComponent<UIButton> ();

		lbnRespin = transform.Find ("ButtonDown/ReSpine/Label").GetComponent<UILabel> ();

		// Passing true to callback shows the result window and passing false hides it.
		choseSpine.choseSpin += callback;
    }
		
	/// <summary>
	/// Any missing reference is found again here, and randomspine is collected again on every call
	/// from the current children of _Spine/Other.
	/// </summary>
	void callback(bool show){

		if (!spin) {
			spin = transform.Find ("_Spine").gameObject;
		}
		randomspine = transform.Find ("_Spine/Other").GetComponentsInChildren<RandomSpine> ();
		if (!AudioSource) {
			AudioSource = GetComponent<AudioSource> ();
		}
		if (!choseSpine) {
			choseSpine = transform.Find ("_Spine/Other").GetComponentInChildren<ChoseSpine> ();
		}
		if (!WindowsAdviser) {
			WindowsAdviser = transform.Find ("WindowAdviser").gameObject;
		}
		if (!ButtonDown) {
			ButtonDown = transform.Find ("ButtonDown").gameObject;
		}
		if (!btnReSpin) {
			btnReSpin = transform.Find ("ButtonDown/ReSpine").GetComponent<UIButton> ();
		}
		if (!lbnRespin) {
			lbnRespin = transform.Find ("ButtonDown/ReSpine/Label").GetComponent<UILabel> ();
		}

		if (show) {
			// The window grows from zero to half scale over 0.5 s. Only after that does the button
			// bar appear and slide to local Y -333 over 0.7 s.
			WindowsAdviser.transform.DOScale (0, 0);
			WindowsAdviser.SetActive (true);
			WindowsAdviser.transform.DOScale (0.5f, 0.5f).OnComplete (() => {
				ButtonDown.SetActive (true);
				ButtonDown.transform.DOLocalMoveY (-333, 0.7f);
			});
		} else {
			WindowsAdviser.transform.DOScale (0, 0);
			WindowsAdviser.SetActive (false);
			ButtonDown.SetActive (false);
			// Parking the bar at -550 gives the next show its starting point for the slide to
			// -333.
			ButtonDown.transform.DOLocalMoveY (-550, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
        // Space starts a free spin; the spinning flag blocks a second one from the spin's start to
        // the end of its scroll loop.
        if (Input.GetKeyDown(KeyCode.Space))
        {
          if (!spinning)
            {
            randomTime = Random.Range(1, 4);
            StartCoroutine(SpinTheWheel(8));
            }
        }
	}



	public void ReSpin(){
		// Repeats the last paid option, then refreshes the respin button colour for that option's
		// price.
		switch (_reSpin) {
			case 1 :
			restert ();
			CheckhaveMonay ();
			break;
			case 2 :
			restertGet50 ();
			CheckhaveGem50 ();
			break;
			case 3 :
			restertGet150 ();
			CheckhaveGem150 ();
			break;
			default :
			break;
		}
	}
	public void restert() {
		// The cost is checked before anything else. A spin the player cannot afford changes no
		// state and only shakes the offer button and the respin button for 0.1 s.
		if (MainGame.Monay >= 20) {
			_reSpin = 1;

			lbnRespin.text = "20";
			windowsget.SetActive (false);
			callback (false);

			choseSpine.OnEnable ();

			foreach (RandomSpine _i in randomspineStarter) {
				_i.Restart ();
			}
			foreach (RandomSpine _i in randomspine) {
				_i.Restart ();
			}

			randomTime = Random.Range (1, 4);
			StartCoroutine (SpinTheWheel (8));
			// The 20 is spent after the coroutine has started. The check that follows greys the
			// buttons when what remains is under 20: for example, 35 leaves 15, which is gray.
			MainGame.UseMonay (20);
			CheckhaveMonay ();
		} else {
			SpinMonay.transform.DOShakePosition (0.1f, 3, 10);
			btnReSpin.transform.DOShakePosition (0.1f, 3, 10);
		}
	}
	public void restertGet50() {
		// Uses the same steps as restert, priced at 50 gems and recorded as option 2.
		if (MainGame.Gem >= 50) {
			_reSpin = 2;

			lbnRespin.text = "50";
			windowsget.SetActive (false);
			callback (false);

			choseSpine.OnEnable ();

			foreach (RandomSpine _i in randomspineStarter) {
				_i.Restart ();
			}
			foreach (RandomSpine _i in randomspine) {
				_i.Restart ();
			}

			randomTime = Random.Range (1, 4);
			StartCoroutine (SpinTheWheel (8));
			MainGame.UseGem (50);
			CheckhaveGem50 ();
		} else {
			SpinGem50.transform.DOShakePosition (0.1f, 3, 10);
			btnReSpin.transform.DOShakePosition (0.1f, 3, 10);
		}
	}
	public void restertGet150(){
		// Uses the same steps as restert, priced at 150 gems and recorded as option 3.
		if (MainGame.Gem >= 150) {
			_reSpin = 3;

			lbnRespin.text = "150";
			windowsget.SetActive (false);
			callback (false);

			choseSpine.OnEnable ();

			foreach (RandomSpine _i in randomspineStarter) {
				_i.Restart ();
			}
			foreach (RandomSpine _i in randomspine) {
				_i.Restart ();
			}

			randomTime = Random.Range (1, 4);
			StartCoroutine (SpinTheWheel (8));
			MainGame.UseGem (150);
			CheckhaveGem150 ();
		} else {
			SpinGem150.transform.DOShakePosition (0.1f, 3, 10);
			btnReSpin.transform.DOShakePosition (0.1f, 3, 10);
		}
	}

	public void Closed() {
		gameObject.SetActive (false);
		Adviser.AdviserOpen = false;
		// Deactivating ends a running spin, so the wheel is free to spin again.
		spinning = false;

		WindowsAdviser.SetActive (false);
		ButtonDown.SetActive (false);
		// Puts the strip back at its start so that the window reopens at rest.
		spin.transform.localPosition = new Vector3 (StartmoveX, 0, 0);

		MainUI.CloseWindow ();
	}
	public void Open() {
		randomspine = transform.Find ("_Spine/Other").GetComponentsInChildren<RandomSpine> ();
		if (!windowsget) {
			windowsget = transform.Find ("GetAdviser").gameObject;
		}
		if (!SpinMonay) {
			SpinMonay = transform.Find ("GetAdviser/L1/BtnGet").GetComponent<UIButton> ();
		}
		if (!SpinGem50) {
			SpinGem50 = transform.Find ("GetAdviser/L2/BtnGet").GetComponent<UIButton> ();
		}
		if (!SpinGem150) {
			SpinGem150 = transform.Find ("GetAdviser/L3/BtnGet").GetComponent<UIButton> ();
		}
		if (!btnReSpin) {
			btnReSpin = transform.Find ("ButtonDown/ReSpine").GetComponent<UIButton> ();
		}



		windowsget.SetActive (true);

		gameObject.SetActive (true);
		Adviser.AdviserOpen = true;

		foreach (RandomSpine _i in randomspineStarter) {
			_i.Restart ();
		}
		foreach (RandomSpine _i in randomspine) {
			_i.Restart ();
		}

		// All three checks set the respin button colour, so after Open it reflects only the last
		// one, the 150-gem check.
		CheckhaveMonay ();
		CheckhaveGem50 ();
		CheckhaveGem150 ();

		MainUI.OpenWindow ();
	}

	/// <summary>
	/// Sets the normal and hover colours of the respin and offer buttons to white when 20 Monay can
	/// be paid and to gray otherwise.
	/// </summary>
	void CheckhaveMonay(){
		if (MainGame.Monay >= 20) {
			btnReSpin.defaultColor = Color.white;
			btnReSpin.hover = Color.white;
			SpinMonay.defaultColor = Color.white;
			SpinMonay.hover = Color.white;
		} else {
			btnReSpin.defaultColor = Color.gray;
			btnReSpin.hover = Color.gray;
			SpinMonay.defaultColor = Color.gray;
			SpinMonay.hover = Color.gray;
		}
	}
	void CheckhaveGem50(){
		if (MainGame.Gem >= 50) {
			btnReSpin.defaultColor = Color.white;
			btnReSpin.hover = Color.white;
			SpinGem50.defaultColor = Color.white;
			SpinGem50.hover = Color.white;
		} else {
			btnReSpin.defaultColor = Color.gray;
			btnReSpin.hover = Color.gray;
			SpinGem50.defaultColor = Color.gray;
			SpinGem50.hover = Color.gray;
		}
	}
	void CheckhaveGem150(){
		if (MainGame.Gem >= 150) {
			btnReSpin.defaultColor = Color.white;
			btnReSpin.hover = Color.white;
			SpinGem150.defaultColor = Color.white;
			SpinGem150.hover = Color.white;
		} else {
			btnReSpin.defaultColor = Color.gray;
			btnReSpin.hover = Color.gray;
			SpinGem150.defaultColor = Color.gray;
			SpinGem150.hover = Color.gray;
		}
	}

    IEnumerator SpinTheWheel(float time)
    {
		spinning = true;
		spin.transform.localPosition = new Vector3(StartmoveX, 0, 0);

		foreach(RandomSpine _i in randomspineStarter){
			_i.Spine ();
			_i.GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.1f);
		}
		foreach (RandomSpine _i in randomspine) {
			_i.Spine ();
		}

		yield return new WaitForSeconds (1);
       
        float timer = 0;
		float end = EndmoveX - StartmoveX;
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // Count - 1.
        int animationCurveNumber = Random.Range(0, animationCurves.Count);
        float Last = 0;


        #region speech
        
        while (timer < time)
        {
			// The position is the start plus the curve's share of the travel. A curve value of 0.5
			// gives an offset of 3993 and x = 4511.
			float offset = end * animationCurves[animationCurveNumber].Evaluate(timer / time);
			spin.transform.localPosition = new Vector3 (offset + StartmoveX, 0, 0);			
			if (!AudioSource.isPlaying) {



				// The tick plays only while the AudioSource is idle and the strip has moved at
				// least 110 units in either direction since the last tick. Last starts at 0, so
				// the first idle frame near x = 518 ticks.
				if (spin.transform.localPosition.x - Last >= 110) {
					AudioSource.Play ();
					Last = offset + StartmoveX;
				} else if (Last - spin.transform.localPosition.x >= 110) {
					AudioSource.Play ();
					Last = offset + StartmoveX;
				}
			}
            timer += Time.deltaTime;
            yield return 0;
        }
		// After the scroll, ChoseSpine's Scaled coroutine runs and the flag clears, which allows
		// the next spin.
		StartCoroutine (choseSpine.Scaled ());
		spinning = false;
		#endregion
    }
}	

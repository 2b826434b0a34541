/*
 * Turns taps into income for the camera's current area. Each tap shakes the bought shops in that
 * area, plays coin sounds and adds that area's slot income to TapsRiche. A looping one-second call
 * pays TapsRiche into MainGame and zeroes it. IsTap marks the short window after a tap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using ScottGarland;

public class TapsAction : MonoBehaviour
{
	
	public static bool IsTap;
	public Camera CameraMain;
    public GameObject EndPOint;
    public GameObject UI;
    public GameObject MainSound;

	public GameObject objCashIcon;

	public GameObject GConter;

    public Transform TsCros;

    /// <summary>
    /// Multiplies tap income. It starts at 1, and ReciveTapsLevel adds to it.
    /// </summary>
    public static int TapLevel = 1;
	public static int tapsnumber = 0;

	int placeStart;
    int placeEnd;
    int place;

    List<Shop> InPlace;
	List<ShopNew> InPlaceNew;

    AudioSource ADMain;


    AudioSource StartCoine;

    AudioSource[] _Coine;
    
    public float test;
    public float test2;

    int Change;

	int Tapsmainaction;
	BigInteger TapsRiche = 0;

	tapsbase[] Tapsbase;
	float endup = 0;

	bool IsLoop = false;

    void Start()
    {

        _Coine = MainSound.transform.Find("_Coine").gameObject.GetComponentsInChildren<AudioSource>();
        StartCoine = MainSound.transform.Find("_StartCoine").gameObject.GetComponent<AudioSource>();
		// The tapsbase objects start hidden. Taps hides them again, and TapsGet shows them after
		// more than ten one-second ticks with no tap.
		Tapsbase = FindObjectsOfType<tapsbase> ();

		foreach (tapsbase _i in Tapsbase) {
			if (_i.gameObject.activeSelf) {
				_i.gameObject.SetActive (false);
			}
		}

        InPlace = new List<Shop>();
		InPlaceNew = new List<ShopNew> ();


        // Repeats without end, so TapsGet pays out what the taps have gathered once every second.
        DOVirtual.DelayedCall(1, TapsGet).SetEase(Ease.Linear).SetLoops(-1);

        ADMain = GetComponent<AudioSource>();

    }
    
    void Update()
    {
        if (!ADMain)
        {
            ADMain = GetComponent<AudioSource>();
        }

        Display(UI.transform.position);
    }

    public void Display(Vector3 pos)
    {
        gameObject.SetActive(true);
        Vector3 pos3d = CameraMain.ScreenToWorldPoint(pos);
        // Each frame, EndPOint follows the UI object's screen position, converted to a world point
        // and shifted 13 along X and -7.8 along Z, with Y fixed at 1.
        EndPOint.transform.position = new Vector3(pos3d.x + 13, 1, pos3d.z - 7.8f);
    }

    public void Taps()
    {
		tapsnumber++;
		IsTap = true;

		IsLoop = true;
		Tapsmainaction = 0;

		foreach (tapsbase _i in Tapsbase) {
			if (_i.gameObject.activeSelf) {
				_i.gameObject.SetActive (false);
			}
		}

        // The area's shop lists are rebuilt only when the camera area changes. Change starts at 0,
        // so the first tap in any area from 1 to 4 builds them.
        if (Change != MoveCamera.Place)
        {
            InPlace.Clear();
			InPlaceNew.Clear ();
            switch (MoveCamera.Place)
            {
                // Each area owns four income slots: area 1 uses slots 1–4, area 2 uses 5–8, area 3
                // uses 9–12 and area 4 uses 13–16. Any other value keeps the previous area.
                case 1:
                    placeStart = 1;
                    place = 1;
                break;

                case 2:
                    placeStart = 5 ;
                    place = 2;
                break;

                case 3:
                    placeStart = 9;
                    place = 3;
                break;

                case 4:
                    placeStart = 13;
                    place = 4;
                    break;

                default:
                break;
            }
            // The loop stops before placeEnd, so all four slots are added up (1 to 4 for area 1).
            placeEnd = placeStart + 4;

            foreach (var _shop in MainGame.AllShop)
            {
                if (_shop.place == place)
                {
                    InPlace.Add(_shop);
                }
            }

			foreach (var _shop in MainGame.AllShopNew) {
				if (_shop.place == place) {
					InPlaceNew.Add (_shop);
				}
			}

            Change = MoveCamera.Place;
        }

        foreach (var _shop in MainGame.AllShop)
        {
            if (_shop.place == place && _shop.BUY)
            {
                _shop.Shake();
                // Every bought shop in the area starts its own sound coroutine on each tap.
                StartCoroutine(PlaySound());
            }
        }

		foreach (var _shop in MainGame.AllShopNew)
		{
			if (_shop.place == place && _shop.BUY)
			{
				_shop.Shake();
				StartCoroutine(PlaySound());
			}
		}

		for (int i = placeStart; i < placeEnd; i++)
        {

			// Empty slots are skipped, and slot i pairs with AllShopNew[i - 1]. For example, a
			// slot value of 40 with TapLevel 2 and TapsPlus 5 adds 90.
			if (MainGame.MonaySecond[i] != string.Empty) {
				TapsRiche += new BigInteger (MainGame.MonaySecond[i]) * TapLevel + (MainGame.AllShopNew [i - 1].TapsPlus * TapLevel);
			}

        }

		MainGame.MonaySecond [0] = TapsRiche.ToString ();

        // IsTap stays true until 0.2 s after the last tap. End clears IsLoop after 0.1 s, and
        // TapsTrue, 0.1 s later, clears IsTap only if no newer tap has set IsLoop again.
        DOVirtual.DelayedCall(0.1f, End);

    }

    IEnumerator PlaySound()
    {
		objCashIcon.transform.DOShakeScale (1f, 0.08f, 10).OnComplete(()=> {
			objCashIcon.transform.DOScale(1,0.2f);
		});

        if (!StartCoine.isPlaying)
        {
            StartCoine.Play();
        }

        yield return new WaitForSeconds(test2);

        foreach (var _i in _Coine)
       {
            if (!_i.isPlaying)
            {
                _i.Play();
            }

            yield return new WaitForSeconds(test);

        }

    }
    
    void End()
    {
		IsLoop = false;
        DOVirtual.DelayedCall(0.1f, TapsTrue);
		// A floating counter appears only when more than 10 is pending, and it shows a tenth of
		// that amount.
		if (TapsRiche > 10) {
			reset ();
		}
    }

    void TapsTrue()
    {
		if (!IsLoop) {
			IsTap = false;
			MainGame.EffectUi = string.Empty;
		}
    }

	void TapsGet()
	{
		Tapsmainaction++;
		MainGame.ReciveMonay(TapsRiche);
		TapsRiche = 0;
		MainGame.MonaySecond [0] = "0";
		if (Tapsmainaction > 10) {
			foreach (tapsbase _i in Tapsbase) {
				_i.gameObject.SetActive (true);
			}
		}
	}


	//tapslevel

	public static void ReciveTapsLevel(int _i)
	{
		TapLevel += _i;
	}


	void reset(){

		GameObject Conter = GameObject.Instantiate (GConter,TsCros);
		Conter.GetComponent<UILabel> ().text = "$ " + (TapsRiche/10).ToShow (false);

		// The tween on endup only times the label, which is destroyed after 0.8 s.
		DOTween.To (() => endup, (x) => endup = x, -60f, 0.8f).OnComplete (()=>{
			Destroy (Conter);
		});
	}


}

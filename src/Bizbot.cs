/*
 * Shows a panel titled with the sum of a global BigInteger amount and per-place amounts stored as
 * strings, and toggles shared window state on open and close. Static methods credit amounts
 * through MainGame and set an effect flag that is cleared half a second later. A repeating
 * one-second timer updates per-place flags.
 */
using UnityEngine;
using DG.Tweening;
using ScottGarland;

public class Bizbot : MonoBehaviour {
	UILabel _Titel;
	UILabel _Discription;

	/// <summary>
	/// Required amounts as decimal strings; Check skips null or empty slots, so their flags keep
	/// their previous value.
	/// </summary>
	public static string[] _NeedBizbotPlace = new string[7];
	public static bool[] GetBizbotPlace = new bool[7];

	GameObject _Bizmenu;

	// Use this for initialization
	void Start () {
		_Titel = transform.Find ("Bizbot/Titele").GetComponent<UILabel> ();
		_Bizmenu = transform.Find ("Bizbot").gameObject;
		// SetLoops(-1) repeats the call indefinitely.
		DOVirtual.DelayedCall(1f, Check).SetEase(Ease.Linear).SetLoops(-1);
	}

	void Opened()
	{
		if (!_Titel)
		{
			_Titel = transform.Find("Bizbot/Titele").GetComponent<UILabel>();
		}
		if (!_Bizmenu)
		{
			_Bizmenu = transform.Find("Bizbot").gameObject;
		}

		BigInteger sum = MainGame.BizbonGlobal;

		// For example, a global 100 with places "20" and "5" shows 125.
		foreach (string str in MainGame.BizbonPlace) {
			sum += new BigInteger (str);
		}

		_Titel.text = sum.ToString ();
	}

	public void Closed()
	{
		_Bizmenu.SetActive (false);

		Adviser.AdviserOpen = false;

		MainUI.CloseWindow();
	}

	public void Open()
	{
		_Bizmenu.SetActive (true);

		Adviser.AdviserOpen = true;

		MainUI.OpenWindow();

		Opened();
	}


	public static void GetGlobalBot (BigInteger _Bizbot)
	{
		MainGame.EffectUi = "BizBot";
		
		DOVirtual.DelayedCall(0.5f, () =>
		                      {
			MainGame.EffectUi = string.Empty;
			
		});

		MainGame.BizGlobal(_Bizbot);
		MainGame.BizBoun(1);
	}

	public static void GetPlaceBot (int _Place, BigInteger _Bizbot)
	{
		MainGame.EffectUi = "BizBot";
		DOVirtual.DelayedCall(0.5f, () =>
		                      {
			MainGame.EffectUi = string.Empty;
			
		});

		MainGame.BizPlace(_Place, _Bizbot);
	}
	
	void Check () 
	{
		for (int i = 0; i < _NeedBizbotPlace.Length; i ++)
		{
			if (!string.IsNullOrEmpty(_NeedBizbotPlace[i]))
			{
				// For example, a requirement of "50" against a maximum of "80" sets the flag true.
				if (new BigInteger(_NeedBizbotPlace[i]) <= new BigInteger (MainGame.MaxMonayPlace[i]))
				{
					GetBizbotPlace[i] = true;
				}
				else
				{
					GetBizbotPlace[i] = false;
				}
			}
		}
	}
}

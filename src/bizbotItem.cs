using UnityEngine;
using DG.Tweening;

/// <summary>
/// The threshold grows fivefold per claim and also requires the location _Place to be owned.
/// </summary>
public class bizbotItem : MonoBehaviour {

	public int bizbot;

	public int Complate;

	public int _Place = 1;
	public ScottGarland.BigInteger need = new ScottGarland.BigInteger(1);
	public string Type;
	public string Titel;
	public string Discription;

	private UILabel _Titel;
	private UILabel _Discription;
	private UILabel _Reward;
	private UILabel _Complate;
	private UISprite _Type;
	private UISprite _ButtonReward;

	private GameObject _btnReward;



    static TweenCallback bk;




    /// <summary>
    /// The first display comes from OnEnable, which runs before Start; Start checks again after
    /// hiding the button, so a goal already met keeps it.
    /// </summary>
    void Start()
	{
		_Type = transform.Find("Type").GetComponent<UISprite>();
		_Titel = transform.Find("Titele").GetComponent<UILabel>();
		_Reward = transform.Find("Reward").GetComponent<UILabel>();
		_Discription = transform.Find("Discriptaion").GetComponent<UILabel>();
		_Complate = transform.Find("Complate").GetComponent<UILabel>();
		_btnReward = transform.Find("ButAdward").gameObject;
		_btnReward.SetActive(false);
		check();
	}


    void OnEnable()
    {
        if (!_Type)
        {
            _Type = transform.Find("Type").GetComponent<UISprite>();
        }
        if (!_Titel)
        {
            _Titel = transform.Find("Titele").GetComponent<UILabel>();
        }

        if (!_Reward)
        {
            _Reward = transform.Find("Reward").GetComponent<UILabel>();
        }
        if (!_Discription)
        {
            _Discription = transform.Find("Discriptaion").GetComponent<UILabel>();
        }
        if (!_Complate)
        {
            _Complate = transform.Find("Complate").GetComponent<UILabel>();
        }
        if (!_ButtonReward)
        {
            _ButtonReward = transform.Find("ButAdward").GetComponent<UISprite>();
        }
        if (!_btnReward)
        {
            _btnReward = transform.Find("ButAdward").gameObject;
        }
        check();
    }

    public void GetReward()
    {
        _btnReward.SetActive(false);
        MainGame.EffectUi = "BizBot";
        // Clears the effect flag half a second later.
        DOVirtual.DelayedCall(0.5f, () => { MainGame.EffectUi = string.Empty; });
		MainGame.BizGlobal(bizbot);
		// From 1 it goes 5, 25, 125, as a BigInteger so that it never wraps.
		need*=5;
		check();

    }



    void check()
    {
        // _Place indexes MainGame.place, so it must lie within that array.
        if (need <= MainGame.MaxMonay && MainGame.place[_Place])
        {
            _btnReward.SetActive(true);
        }
        else
        {
            _btnReward.SetActive(false);
        }

        _Type.spriteName = Type;
        _Titel.text = Titel;
        _Complate.text = need.ToString() + "to Unlock";
        _Reward.text = "Bonus Per Diver\n" + bizbot;
        _Discription.text = Discription;


    }

}

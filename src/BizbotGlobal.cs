/*
 * A reward entry whose claim button appears once MainGame.MaxMonay reaches the threshold _Need.
 * OnEnable fills in any missing child widget references and refreshes. Start parses the inspector
 * strings need and _Bizbot and refreshes again. GetReward hands the reward to Bizbot.GetGlobalBot,
 * raises the threshold a millionfold and redraws through check, which sets the button and every
 * label.
 */
using UnityEngine;
using DG.Tweening;

public class BizbotGlobal : MonoBehaviour
{



    /// <summary>
    /// Reward amount as integer text; it is reparsed into bizbot in Start and again on every claim.
    /// </summary>
    public string _Bizbot;
    /// <summary>
    /// Threshold as integer text, read only in Start; later raises live in _Need alone and are
    /// never written back to this string.
    /// </summary>
    public string need;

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

    private ScottGarland.BigInteger bizbot = new ScottGarland.BigInteger(1);
    private ScottGarland.BigInteger _Need = new ScottGarland.BigInteger(1);

    public int _Place = 1;

    void Start()
    {
        _Type = transform.Find("Back_Type/Type").GetComponent<UISprite>();
        _Titel = transform.Find("Titele").GetComponent<UILabel>();
        _Reward = transform.Find("Reward").GetComponent<UILabel>();
        _Discription = transform.Find("Discriptaion").GetComponent<UILabel>();
        _Complate = transform.Find("Complate").GetComponent<UILabel>();
        _btnReward = transform.Find("ButAdward").gameObject;
        // Hidden here; the check call below decides whether it comes back.
        _btnReward.SetActive(false);
        // need and _Bizbot must be integer strings. OnEnable runs before Start, so the first check
        // shows 1 for both until these parses run.
        _Need = new ScottGarland.BigInteger(need);
        bizbot = new ScottGarland.BigInteger(_Bizbot);
       check();

    }


    void OnEnable()
    {
        if (!_Type)
        {
            _Type = transform.Find("Back_Type/Type").GetComponent<UISprite>();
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

        // Reparsing keeps the paid reward equal to _Bizbot on every claim.
        bizbot = new ScottGarland.BigInteger(_Bizbot);

        Bizbot.GetGlobalBot(this.bizbot);
        // Example: need "1000" gives a threshold of 1000000000 after one claim and 10^15 after
        // two.
        _Need *= new ScottGarland.BigInteger("1000000");
        check();

    }



    void check()
    {
        Debug.Log("MainGame.BizbonGlobal :"+MainGame.BizbonGlobal);
        Debug.Log("MainGame.bizbotupdate :" + MainGame.bizbotupdate);
        // The button also shows when the threshold exactly equals MainGame.MaxMonay, not only when
        // it is below.
        if (_Need <= MainGame.MaxMonay)
        {
            _btnReward.SetActive(true);
        }
        else
        {
            _btnReward.SetActive(false);
        }

        _Type.spriteName = Type;
        _Titel.text = Titel;
        _Complate.text = _Need.ToShow(false)+" to Unlock";
        _Reward.text = bizbot.ToShow(false);
        _Discription.text = Discription;


    }

}

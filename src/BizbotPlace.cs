/*
 * A per-place reward entry whose threshold lives in the shared table Bizbot._NeedBizbotPlace at
 * index _Place, so any other code reading that table sees its changes. Start writes the inspector
 * value need into the table, overwriting any stored entry. check shows the claim button from the
 * flag Bizbot.GetBizbotPlace[_Place], which this class only reads. GetReward passes _Place and
 * bizbot to Bizbot.GetPlaceBot, multiplies the table entry by 1000000 and redraws. OnEnable fills
 * in missing widget references but refreshes only when MainGame.place[_Place] is set.
 */
using UnityEngine;
using DG.Tweening;

public class BizbotPlace : MonoBehaviour
{

    public int need;

    public string Type;
    public string Titel;
    public string Discription;
    public int _Place = 1;

    private UILabel _Titel;
    private UILabel _Discription;
    private UILabel _Reward;
    private UILabel _Complate;
    private UISprite _Type;
    private UISprite _ButtonReward;


    private GameObject _btnReward;

    public ScottGarland.BigInteger bizbot = new ScottGarland.BigInteger(1);



    void Start()
    {
        Bizbot._NeedBizbotPlace[_Place] = need.ToString();

        _Type = transform.Find("Back_Type/Type").GetComponent<UISprite>();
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
        // For a place not yet owned, the labels and button keep whatever the last check left.
        if (MainGame.place[_Place])
        {
            check();
        }
    }

    public void GetReward()
    {
        _btnReward.SetActive(false);

        Bizbot.GetPlaceBot(_Place, bizbot);
        // The entry is stored back as text; for example, "50" becomes "50000000" after one claim.
        Bizbot._NeedBizbotPlace[_Place] = ((new ScottGarland.BigInteger(1000000) * new ScottGarland.BigInteger(Bizbot._NeedBizbotPlace[_Place])).ToString());
        check();
        

    }



    void check()
    { 
            if (Bizbot.GetBizbotPlace[_Place])
            {
                _btnReward.SetActive(true);
            }
            else
            {
                _btnReward.SetActive(false);
            }

            _Type.spriteName = Type;
            _Titel.text = Titel;
            _Complate.text = new ScottGarland.BigInteger(Bizbot._NeedBizbotPlace[_Place]).ToShow(false) + " to Unlock";
            // Uses ToString, so the full digit string shows, unlike the ToShow form used for the
            // threshold.
            _Reward.text = bizbot.ToString();
            _Discription.text = Discription;           

      
    }

}

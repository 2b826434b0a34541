/*
 * Shows one achievement row whose progress is the number of Shop and ShopNew objects marked BUY,
 * recounted each time the row is enabled. OnEnable finds any missing child widgets, counts
 * purchases into Complate and calls check. check shows or hides the claim button and refreshes the
 * labels. GetReward is bound to that button: it plays a reward effect through MainGame, pays gems
 * after a delay and raises need until a final goal that can be claimed only once.
 */
using DG.Tweening;
using ScottGarland;
using UnityEngine;
using UnityEngine.UI;

public class AchievmentsItem : MonoBehaviour
{
    public int _NumClan;
    public int _LevelClan;
    public int _Place = 1;
    public int Reward;
    public int Complate;
    public int need;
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
    /// <summary>
    /// Set once a goal above 30 has been claimed; after that, check keeps the button hidden
    /// whatever Complate is.
    /// </summary>
    private bool lastClaimed;
    Shop[] shop;
    ShopNew[] shopnew;
    void Start()
    {
        _Type = transform.Find( "Type" ).GetComponent<UISprite>();
        _Titel = transform.Find( "Titele" ).GetComponent<UILabel>();
        _Reward = transform.Find( "Reward" ).GetComponent<UILabel>();
        _Discription = transform.Find( "Discriptaion" ).GetComponent<UILabel>();
        _Complate = transform.Find( "Complate" ).GetComponent<UILabel>();
        _btnReward = transform.Find( "ButAdward" ).gameObject;
        shop = FindObjectsOfType<Shop>();
        shopnew = FindObjectsOfType<ShopNew>();
        _btnReward.SetActive( false );
        check();
    }
    /// <summary>
    /// On first activation Unity calls OnEnable before Start, so these null checks let OnEnable
    /// find the child widgets itself. A reference that still tests false is looked up again.
    /// </summary>
    private void OnEnable()
    {
        shop = FindObjectsOfType<Shop>();
        shopnew = FindObjectsOfType<ShopNew>();
        // Reset before counting so that each enable gives a fresh total instead of adding to the
        // last one. FindObjectsOfType returns only active objects; for example, two bought Shops
        // and one bought ShopNew give 3.
        Complate = 0;
        if ( !_Type )
        {
            _Type = transform.Find( "Type" ).GetComponent<UISprite>();
        }
        if ( !_Titel )
        {
            _Titel = transform.Find( "Titele" ).GetComponent<UILabel>();
        }
        if ( !_Reward )
        {
            _Reward = transform.Find( "Reward" ).GetComponent<UILabel>();
        }
        if ( !_Discription )
        {
            _Discription = transform.Find( "Discriptaion" ).GetComponent<UILabel>();
        }

        if ( !_Complate )
        {
            _Complate = transform.Find( "Complate" ).GetComponent<UILabel>();
        }

        if ( !_ButtonReward )
        {
            _ButtonReward = transform.Find( "ButAdward" ).GetComponent<UISprite>();
        }

        if ( !_btnReward )
        {
            _btnReward = transform.Find( "ButAdward" ).gameObject;
        }

        foreach ( Shop shop in shop )
        {
            if ( shop.BUY )
            {
                Complate++;
            }
        }

        foreach ( ShopNew shopnew in shopnew )
        {
            if ( shopnew.BUY )
            {
                Complate++;
            }
        }
        check();
    }
    public void GetReward()
    {
        _btnReward.SetActive( false );
        MainGame.EffectUi = "Reward";
        // Both delays ignore Time.timeScale: the effect flag is cleared after 0.5 s and the gems
        // are paid after 1.35 s.
        DOVirtual.DelayedCall( .5f, continueShopping, true );
        DOVirtual.DelayedCall( 1.35f, delegate { MainGame.ReciveGem( Reward ); }, true );
        // The goal grows by 5 only while it is 30 or less, so it stops at 35; e.g. 30 becomes 35,
        // and after that it never changes again, so its reward is claimed only once.
        if ( need <= 30 )
        {
            need += 5;
        }
        else
        {
            lastClaimed = true;
        }
        // Checks again against the new goal; for example, Complate 12 with need 10 becomes 12/15,
        // and the button stays hidden.
        check();
    }
    static TweenCallback continueShopping = delegate { MainGame.EffectUi = string.Empty; };

    /// <summary>
    /// Shows the claim button only when need is at most Complate and the last goal is not claimed
    /// yet; a need of 0 makes it claimable at once.
    /// </summary>
    private void check()
    {
        if ( need <= Complate && !lastClaimed )
        {
            _btnReward.SetActive( true );
        }
        else 
        {
            _btnReward.SetActive( false );
        }
        _Type.spriteName = Type;
        _Titel.text = Titel;
        _Complate.text = Complate.ToString()+"/"+need.ToString();
        _Reward.text = "Reward\n" + Reward;
        _Discription.text = Discription;
    }
}

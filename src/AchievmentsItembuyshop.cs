/*
 * Shows an achievement row that counts how many active Shop and ShopNew objects are marked BUY,
 * recounted on every enable. OnEnable looks up missing widgets, counts purchases into Complate and
 * calls check. GetReward hides the button, shows the reward effect, pays gems after a delay and
 * moves need to its next goal. Once a goal above 30 is claimed, lastClaimed keeps the button
 * hidden for good.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievmentsItembuyshop : MonoBehaviour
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
    /// Stays false until a goal above 30 is claimed; after that, check hides the button however
    /// high Complate is.
    /// </summary>
    private bool lastClaimed;
    Shop[] shop;
    ShopNew[] shopNew;
    void Start()
    {
        _Type = transform.Find( "BackType/Type" ).GetComponent<UISprite>();
        // Cached here as well as in OnEnable; check does not read it.
        _ButtonReward = transform.Find( "ButAdward" ).GetComponent<UISprite>();
        _Titel = transform.Find( "Titele" ).GetComponent<UILabel>();
        _Reward = transform.Find( "Reward" ).GetComponent<UILabel>();
        _Discription = transform.Find( "Discriptaion" ).GetComponent<UILabel>();
        _Complate = transform.Find( "Complate" ).GetComponent<UILabel>();
        _btnReward = transform.Find( "ButAdward" ).gameObject;
        shop = FindObjectsOfType<Shop>();
        shopNew = FindObjectsOfType<ShopNew>();
        _btnReward.SetActive( false );
        check();
    }
    private void OnEnable()
    {
        shop = FindObjectsOfType<Shop>();
        shopNew = FindObjectsOfType<ShopNew>();
        // Reset so that the count starts from zero on each enable; for example, one bought Shop
        // and two bought ShopNew objects give 3.
        Complate = 0;
        if ( !_Type )
        {
            _Type = transform.Find( "BackType/Type" ).GetComponent<UISprite>();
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

        // Each bought object adds exactly one, whatever its level.
        foreach ( Shop shop in shop )
        {
            if ( shop.BUY )
            {
                Complate++;
            }
        }

        foreach ( ShopNew shopnew in shopNew )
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
        DOVirtual.DelayedCall( .5f, continueShopping, true );
        // These delays ignore Time.timeScale: EffectUi is cleared after 0.5 s and the Reward gems
        // are granted after 1.35 s.
        DOVirtual.DelayedCall( 1.35f, delegate { MainGame.ReciveGem( Reward ); }, true );
        // The goal rises by 5 while it is 30 or less, so it ends at 35 or stays at its start value
        // if that is above 30; that last goal's reward is claimed only once.
        if ( need <= 30 )
        {
            need += 5;
        }
        else
        {
            lastClaimed = true;
        }
        // Checks again with the new goal; for example, Complate 33 with need 30 gives 33/35 and a
        // hidden button. A claim at 35 then sets lastClaimed.
        check();
    }
    static TweenCallback continueShopping = delegate { MainGame.EffectUi = string.Empty; };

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
        _Complate.text = Complate.ToString() + "/" + need.ToString();
        _Reward.text = "Reward\n" + Reward;
        _Discription.text = Discription;
    }
}

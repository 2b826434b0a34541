/*
 * Shows an achievement row whose progress is the static tap counter TapsAction.tapsnumber, read
 * each time the row is enabled. check shows the claim button once need is at most that count and
 * writes "count/need" and the reward. GetReward plays the reward effect, pays gems after a delay
 * and doubles need, so each goal can be claimed once before the next one appears.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class AchievmentsItemTaps : MonoBehaviour
{
    public int _NumClan;
    public int _LevelClan;
    public int _Place = 1;
    public int Reward;
    public int Complate = 0;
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
    void Start()
    {
        _Type = transform.Find( "BackType/Type" ).GetComponent<UISprite>();
        _Titel = transform.Find( "Titele" ).GetComponent<UILabel>();
        _Reward = transform.Find( "Reward" ).GetComponent<UILabel>();
        _Discription = transform.Find( "Discriptaion" ).GetComponent<UILabel>();
        _Complate = transform.Find( "Complate" ).GetComponent<UILabel>();
        _btnReward = transform.Find( "ButAdward" ).gameObject;
        _btnReward.SetActive( false );
        check();
    }
    /// <summary>
    /// On first activation this runs before Start; the null checks find any widget not yet cached
    /// so that check can write to it.
    /// </summary>
    private void OnEnable()
    {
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


       // Replaces the zero set above with the current tap total. The row shows progress as of this
       // enable, and check in GetReward reuses that same count.
       Complate = TapsAction.tapsnumber;
        check();
    }
    public void GetReward()
    {
        _btnReward.SetActive( false );
        MainGame.EffectUi = "Reward";
        DOVirtual.DelayedCall( .5f, continueShopping, true );
        DOVirtual.DelayedCall( 1.35f, delegate { MainGame.ReciveGem( Reward ); }, true );
        // For example, with need 100 and 150 taps, a claim gives 150/200 and hides the button.
        need *= 2;
        check();
    }
    static TweenCallback continueShopping = delegate { MainGame.EffectUi = string.Empty; };

    private void check()
    {
        if ( need <= Complate )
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

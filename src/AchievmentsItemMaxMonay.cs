/*
 * Shows an achievement row for the highest money total. The value is read from MainGame.MaxMonay
 * each time the row is enabled and compared as a BigInteger with a goal that starts at 1,000,000.
 * check shows the claim button and writes both values through ToShow(false). GetReward pays gems
 * after a delay and multiplies the goal by 100. There is no final goal, so the row can be claimed
 * again and again.
 */
using DG.Tweening;
using ScottGarland;
using UnityEngine;
using UnityEngine.UI;

public class AchievmentsItemMaxMonay : MonoBehaviour
{
    public int _NumClan;
    public int _LevelClan;
    public int _Place = 1;
    public int Reward;
    public BigInteger Complate = new BigInteger( 0L );
    public BigInteger need = new BigInteger( 1000000L );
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
    private void OnEnable()
    {
        // OnEnable can run before Start, so it looks up any child widget that is still missing
        // before check uses it.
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


        // Overwrites the zero set above; the progress is the stored maximum, not a sum.
        Complate = MainGame.MaxMonay;
        check();
    }
    public void GetReward()
    {
        _btnReward.SetActive( false );
        MainGame.EffectUi = "Reward";
        DOVirtual.DelayedCall( .5f, continueShopping, true );
        // The effect flag is cleared at 0.5 s and the gems are granted at 1.35 s; both delays
        // ignore Time.timeScale.
        DOVirtual.DelayedCall( 1.35f, delegate { MainGame.ReciveGem( Reward ); }, true );
        // For example, 1,000,000 becomes 100,000,000 and then 10,000,000,000; BigInteger holds
        // these values without overflowing.
        need *= 100;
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
        _Complate.text = Complate.ToShow( false ) + "/" + need.ToShow( false );
        _Reward.text = "Reward\n" + Reward;
        _Discription.text = Discription;
    }
}

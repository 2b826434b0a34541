/*
 * Shows an achievement row whose progress is the sum of level over every active Shop and ShopNew
 * marked BUY, recomputed each time the row is enabled. check enables the claim button once need is
 * at most that sum and refreshes the labels. GetReward plays the reward effect, pays gems after a
 * delay and multiplies need by 10, with no last goal.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievmentsItemUpgradeClan : MonoBehaviour
{
    public int _NumClan;
    public int _LevelClan;
    public int _Place = 1;
    public int Reward;
    public int need;
    public int Complate;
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
    Shop[] shop;
    ShopNew[] shopNew;
    /// <summary>
    /// On first activation OnEnable runs before Start; Start then repeats the lookups and calls
    /// check with the sum already counted.
    /// </summary>
    void Start()
    {
        _Type = transform.Find( "BackType/Type" ).GetComponent<UISprite>();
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
        // Zeroed first so the sum covers only this enable.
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

        // Unbought entries add nothing, whatever their level; for example, bought Shops at levels
        // 3 and 4 plus a bought ShopNew at level 2 give 9.
        foreach ( Shop shop in shop )
        {
            if ( shop.BUY )
            {
                Complate += shop.level;
            }
        }

        foreach ( ShopNew shopnew in shopNew )
        {
            if ( shopnew.BUY )
            {
                Complate += shopnew.level;
            }
        }
        check();
    }
    public void GetReward()
    {
        _btnReward.SetActive( false );
        MainGame.EffectUi = "Reward";
        DOVirtual.DelayedCall( .5f, continueShopping, true );
        // Both delays ignore Time.timeScale: the effect flag clears at 0.5 s and the gems arrive
        // at 1.35 s.
        DOVirtual.DelayedCall( 1.35f, delegate { MainGame.ReciveGem( Reward ); }, true );
        // For example, with a sum of 9, need 5 becomes 50, so the row reads 9/50 and the button
        // hides.
        need *= 10;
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

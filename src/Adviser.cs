/*
 * Manages the adviser screen: an inventory of AdviserItem objects and three placement slots.
 * BuyItem and AddAdviser either raise the level of an owned adviser with the same NameSprite or
 * create a new inventory entry from the prefab; AddAdviser also moves the owned adviser up through
 * its tiers. Select, set by Open or the Seletion methods, picks the slot that Change fills. Change
 * copies the chosen item into AdviserInsert.PlaceInsert and animates the slot, while the static
 * Adviserchange flag blocks further changes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Adviser : MonoBehaviour
{
    private GameObject Place1;
    private GameObject Place2;
    private GameObject Place3;
    public GameObject Place;
    public GameObject PrefabItem;
    public GameObject _AdviserHave;
    AdviserItem Item;
    /// <summary>
    /// The slot for the next Change, from 1 to 3; any other value makes Change copy nothing.
    /// </summary>
    int Select = 1;
    /// <summary>
    /// Static, so other windows read and set it too; Achievments.Open and Closed also set it.
    /// </summary>
    public static bool AdviserOpen = false;
    /// <summary>
    /// True while ChengeItem's animation runs; Change does nothing until it is cleared.
    /// </summary>
    public static bool Adviserchange = false;
    public delegate void InsertAdviser();
    public InsertAdviser insertAdviser;
    public delegate void Upgrade();
    public Upgrade AdviserUpgrade;
    public delegate void Last( int _level, int _Sublevel, int _GetLevel );
    /// <summary>
    /// AddAdviser invokes this with an owned adviser's Level, _SubLevel and GetLevel before they
    /// change. Like the other delegates, it is called without a null check, so a handler must be
    /// attached first.
    /// </summary>
    public Last AdviserLast;
    void Start()
    {
        Place1 = transform.Find( "Place1" ).gameObject;
        Place2 = transform.Find( "Place2" ).gameObject;
        Place3 = transform.Find( "Place3" ).gameObject;
    }

    public void BuyItem( GameObject _Item )
    {
        bool havee = false;
        // Refreshed from the children of _AdviserHave on each call, so the lookup sees advisers
        // added since the last call.
        MainGame.AdviserHave = _AdviserHave.GetComponentsInChildren<AdviserItem>();
        AdviserItem Adviser;
        AdviserInfo Item = _Item.GetComponent<AdviserInfo>();
        // Matches by NameSprite. An owned adviser only gains one Level here, with no tier
        // promotion and no AdviserUpgrade call.
        foreach ( AdviserItem Target in MainGame.AdviserHave )
        {
            if ( Target.NameSprite == Item.NameSprite )
            {
                havee = true;
                Target.Level++;
                break;
            }
        }
        if ( !havee )
        {
            GameObject _Go = Instantiate( PrefabItem, transform.Find( "Inventori/Scroll View/UIGrid" ) );
            transform.Find( "Inventori/Scroll View/UIGrid" ).GetComponent<UIGrid>().enabled = true;
            Adviser = _Go.GetComponent<AdviserItem>();
            Adviser.Speed = Item.Speed;
            Adviser.cost = Item.cost;
            Adviser.tap = Item.tap;
            Adviser.cash = Item.cash;
            Adviser.Bizbot = Item.Bizbot;
            Adviser.Place = Item.Place;
            Adviser.Mode = Item.Mode;
            // New entries start at tier 1 with Level 1 and need Level 2 to reach tier 2.
            Adviser.GetLevel = 1;
            Adviser.Level = 1;
            Adviser._SubLevel = 2;
            Adviser.NameSprite = Item.NameSprite;
            _Go.transform.Find( "UISprite" ).GetComponent<UISprite>().spriteName = _Item.GetComponent<UISprite>().spriteName;
        }
    }

    public void AddAdviser( AdviserInfo Item )
    {
        bool havee = false;
        MainGame.AdviserHave = _AdviserHave.GetComponentsInChildren<AdviserItem>();
        AdviserItem Adviser;
        foreach ( AdviserItem Target in MainGame.AdviserHave )
        {
            if ( Target.NameSprite == Item.NameSprite )
            {
                havee = true;
                AdviserLast( Target.Level, Target._SubLevel, Target.GetLevel );
                Target.Level++;
                // Tier steps, traced from a new adviser (GetLevel 1, Level 1, _SubLevel 2): one
                // add gives Level 2 and so tier 2 with _SubLevel 3. Two more adds reach tier 3
                // with _SubLevel 5, four more reach tier 4 with _SubLevel 10, and nine more set
                // GetLevel 5 and Complate. Each step resets Level to 1, so one call moves up at
                // most one tier.
                if ( Target.Level >= Target._SubLevel && Target.GetLevel == 4 )
                {
                    Target.Complate = true;
                    Target.GetLevel = 5;
                    Target.Level = 1;
                }
                if ( Target.Level >= Target._SubLevel && Target.GetLevel == 3 )
                {
                    Target.GetLevel = 4;
                    Target._SubLevel = 10;
                    Target.Level = 1;
                }
                if ( Target.Level >= Target._SubLevel && Target.GetLevel == 2 )
                {
                    Target.GetLevel = 3;
                    Target._SubLevel = 5;
                    Target.Level = 1;
                }
                if ( Target.Level >= Target._SubLevel && Target.GetLevel == 1 )
                {
                    Target.GetLevel = 2;
                    Target._SubLevel = 3;
                    Target.Level = 1;
                }
                // Checked after the tier steps, so a Level just reset to 1 never sets it. In tier
                // 4, where Level runs up to 10, reaching 5 already sets Complate.
                if ( Target.Level >= 5 )
                {
                    Target.Complate = true;
                }
                break;
            }
        }
        if ( !havee )
        {
            GameObject _Go = Instantiate( PrefabItem, transform.Find( "Inventori/Scroll View/UIGrid" ) );
            transform.Find( "Inventori/Scroll View/UIGrid" ).GetComponent<UIGrid>().enabled = true;
            Adviser = _Go.GetComponent<AdviserItem>();
            Adviser.Speed = Item.Speed;
            Adviser.cost = Item.cost;
            Adviser.tap = Item.tap;
            Adviser.cash = Item.cash;
            Adviser.Bizbot = Item.Bizbot;
            Adviser.Place = Item.Place;
            Adviser.GetLevel = 1;
            Adviser.Level = 1;
            Adviser._SubLevel = 2;
            Adviser.Mode = Item.Mode;
            Adviser.Info = Item.Info;
            Adviser.NameSprite = Item.NameSprite;
            _Go.transform.Find( "UISprite" ).GetComponent<UISprite>().spriteName = Item.GetComponent<UISprite>().spriteName;
        }
        // Called for both an owned and a new adviser, after the inventory has changed.
        AdviserUpgrade();
    }
    void OnEnabel()
    {
        Select = 1;
    }
    public void Seletion1()
    {
        Select = 1;
    }
    public void Seletion2()
    {
        Select = 2;
    }
    public void Seletion3()
    {
        Select = 3;
    }
    /// <summary>
    /// Ignored while a slot animation is running. Otherwise Item is stored first, because
    /// ChengeItem reads its NameSprite.
    /// </summary>
    public void Change( AdviserItem _item )
    {
        if ( !Adviserchange )
        {
            Item = _item;
            // Slot 1 uses Place1 and PlaceInsert[0], and likewise for slots 2 and 3. The copy
            // includes Level and Star but not GetLevel or _SubLevel.
            switch ( Select )
            {
                case 1:
                    ChengeItem( Place1, AdviserInsert.PlaceInsert[ 0 ].GameObject );
                    AdviserInsert.PlaceInsert[ 0 ].Speed = _item.Speed;
                    AdviserInsert.PlaceInsert[ 0 ].cost = _item.cost;
                    AdviserInsert.PlaceInsert[ 0 ].tap = _item.tap;
                    AdviserInsert.PlaceInsert[ 0 ].cash = _item.cash;
                    AdviserInsert.PlaceInsert[ 0 ].Bizbot = _item.Bizbot;
                    AdviserInsert.PlaceInsert[ 0 ].Place = _item.Place;
                    AdviserInsert.PlaceInsert[ 0 ].Mode = _item.Mode;
                    AdviserInsert.PlaceInsert[ 0 ].Info = _item.Info;
                    AdviserInsert.PlaceInsert[ 0 ].NameSprite = _item.NameSprite;
                    AdviserInsert.PlaceInsert[ 0 ].Level = _item.Level;
                    AdviserInsert.PlaceInsert[ 0 ].Star = _item.Star;
                    break;
                case 2:
                    ChengeItem( Place2, AdviserInsert.PlaceInsert[ 1 ].GameObject );
                    AdviserInsert.PlaceInsert[ 1 ].Speed = _item.Speed;
                    AdviserInsert.PlaceInsert[ 1 ].cost = _item.cost;
                    AdviserInsert.PlaceInsert[ 1 ].tap = _item.tap;
                    AdviserInsert.PlaceInsert[ 1 ].cash = _item.cash;
                    AdviserInsert.PlaceInsert[ 1 ].Bizbot = _item.Bizbot;
                    AdviserInsert.PlaceInsert[ 1 ].Place = _item.Place;
                    AdviserInsert.PlaceInsert[ 1 ].Mode = _item.Mode;
                    AdviserInsert.PlaceInsert[ 1 ].Info = _item.Info;
                    AdviserInsert.PlaceInsert[ 1 ].NameSprite = _item.NameSprite;
                    AdviserInsert.PlaceInsert[ 1 ].Level = _item.Level;
                    AdviserInsert.PlaceInsert[ 1 ].Star = _item.Star;
                    break;
                case 3:
                    ChengeItem( Place3, AdviserInsert.PlaceInsert[ 2 ].GameObject );
                    AdviserInsert.PlaceInsert[ 2 ].Speed = _item.Speed;
                    AdviserInsert.PlaceInsert[ 2 ].cost = _item.cost;
                    AdviserInsert.PlaceInsert[ 2 ].tap = _item.tap;
                    AdviserInsert.PlaceInsert[ 2 ].cash = _item.cash;
                    AdviserInsert.PlaceInsert[ 2 ].Bizbot = _item.Bizbot;
                    AdviserInsert.PlaceInsert[ 2 ].Place = _item.Place;
                    AdviserInsert.PlaceInsert[ 2 ].Mode = _item.Mode;
                    AdviserInsert.PlaceInsert[ 2 ].Info = _item.Info;
                    AdviserInsert.PlaceInsert[ 2 ].NameSprite = _item.NameSprite;
                    AdviserInsert.PlaceInsert[ 2 ].Level = _item.Level;
                    AdviserInsert.PlaceInsert[ 2 ].Star = _item.Star;
                    break;
            }
            insertAdviser();
        }
    }
    public void Closed()
    {
        gameObject.SetActive( false );
        AdviserOpen = false;

        MainUI.CloseWindow();
    }
    public void Open( int _Select )
    {
        MainUI.OpenWindow();
        Select = _Select;
        gameObject.SetActive( true );
        AdviserOpen = true;
    }

    /// <summary>
    /// Puts the adviser sprite on both the slot (_P) and the inserted object (_I), then plays a
    /// pop-in. Zero-duration tweens set scale 5 and z -200, and tweens bring the slot back to scale
    /// 1 and z 0 over 0.5 s. A 0.1 s bounce to 1.1 and a 0.05 s return to 1 follow.
    /// </summary>
    void ChengeItem( GameObject _P, GameObject _I )
    {
        Adviserchange = true;
        // Depth 20 draws the slot above widgets of lower depth during the animation; the last
        // callback drops it to 16.
        _P.GetComponent<UISprite>().depth = 20;
        _P.transform.DOLocalMoveZ( -200, 0 );
        _P.transform.DOScale( 5, 0 );
        _P.GetComponent<UISprite>().spriteName = Item.NameSprite;
        _P.GetComponent<UIButton>().normalSprite = Item.NameSprite;
        _I.GetComponent<UISprite>().spriteName = Item.NameSprite;
        _I.GetComponent<UIButton>().normalSprite = Item.NameSprite;
        _P.transform.DOScale( 1, .5f );
        _P.transform.DOLocalMoveZ( 0, .5f ).OnComplete( delegate
        {
            _P.transform.DOScale( 1.1f, .1f ).SetEase( Ease.InOutCirc ).OnComplete( delegate
            {
                _P.transform.DOScale( 1f, 0.05f ).SetEase( Ease.InOutCirc ).OnComplete( delegate
                {
                    _P.GetComponent<UISprite>().depth = 16;
                    // The lock is released only here, about 0.65 s after the start, so the next
                    // Change can run.
                    Adviserchange = false;
                } );
            } );
        } );
    }

}

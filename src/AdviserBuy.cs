/*
 * Shows a popup for one chosen adviser by copying its sprite and stats onto the "PlaceItem" child.
 * ChoseItem is the entry point: it remembers the picked sprite, finds the UISprite and AdviserInfo
 * on PlaceItem if they are missing, opens the popup and copies every stat through SetAll. Start
 * caches those two components and hides the popup. Update finds them again if they are gone and
 * keeps the shown sprite matched to the remembered selection. Both references are static, so they
 * hold whichever instance assigned them last.
 */
using DG.Tweening;


using UnityEngine;

public class AdviserBuy : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can read the popup's sprite and data without a reference to this
    /// component; each instance overwrites them in Start.
    /// </summary>
    public static UISprite ItemUiBuy;
    public static AdviserInfo ItemInfoBuy;
    public UIPanel ItemPanel;
    /// <summary>
    /// Sprite of the list entry last passed to ChoseItem; while set, Update keeps copying its
    /// current spriteName onto the popup.
    /// </summary>
    private UISprite _select;
    // Use this for initialization
    void Start()
    {
        ItemUiBuy = this.transform.Find("PlaceItem").GetComponent<UISprite>();
        ItemInfoBuy = this.transform.Find("PlaceItem").GetComponent<AdviserInfo>();
        Closed();
    }
    // Update is called once per frame
    void Update()
    {
        if (!ItemUiBuy)
        {
            ItemUiBuy = this.transform.Find("PlaceItem").GetComponent<UISprite>();
        }
        if (!ItemInfoBuy)
        {
            ItemInfoBuy = this.transform.Find("PlaceItem").GetComponent<AdviserInfo>();
        }
        else if (_select)
        {
            ItemUiBuy.spriteName = _select.spriteName;
        }
    }
    public void Closed()
    {
        this.gameObject.SetActive(false);
        // Alpha is restored to 1 after the object is hidden, while Open sets it to 0 before
        // showing, so the panel always becomes active fully transparent.
        ItemPanel.alpha = 1f;
    }
    public void Open()
    {
        ItemPanel.alpha = 0f;
        this.gameObject.SetActive(true);
    }
    public void ChoseItem(UISprite _e, AdviserInfo _I)
    {
        _select = _e;
        if (!ItemUiBuy)
        {
            ItemUiBuy = this.transform.Find("PlaceItem").GetComponent<UISprite>();
        }
        if (!ItemInfoBuy)
        {
            ItemInfoBuy = this.transform.Find("PlaceItem").GetComponent<AdviserInfo>();
        }
        // If PlaceItem has no UISprite, the popup stays closed, but _select is still recorded for
        // Update.
        if (ItemUiBuy)
        {
            Open();
            ItemUiBuy.spriteName = _e.spriteName;
            // Arguments follow SetAll's positional order (Star, Level, SubLevel, GetLevel, Speed,
            // cost, tap, cash, Bizbot, Place, Mode, NameSprite, Info); most are ints, so a swapped
            // pair would still compile.
            ItemInfoBuy.SetAll(_I.Star, _I.Level, _I.SubLevel, _I.GetLevel, _I.Speed, _I.cost, _I.tap, _I.cash, _I.Bizbot, _I.Place, _I.Mode, _I.NameSprite, _I.Info);
        }
    }
}

/// <summary>
/// Data holder for one adviser's stats; each property reads and writes a public serialized field,
/// so Inspector values and code share the same storage.
/// </summary>
public class AdviserInfo : MonoBehaviour
{

    public int _Speed;
    public int _cost;
    public int _tap;
    public int _cash;
    public int _bizbot;
    public int _Place;
    public int _Star;
    public int _level;
    public int _SubLevel;
    public int _GetLevel;
    public string _NameSprite;
    /// <summary>
    /// Mode and Info default to "All" until SetAll or the Inspector changes them.
    /// </summary>
    public string _Mode = "All";
    public string _Info = "All";
    public bool _complate;
    public bool _used;
    /// <summary>
    /// Complate and Used are not touched by SetAll, so copying stats onto an object keeps its
    /// existing flags.
    /// </summary>
    public bool Complate
    {
        get
        {
            return _complate;
        }
        set
        {
            _complate = value;
        }
    }
    public bool Used
    {
        get
        {
            return _used;
        }
        set
        {
            _used = value;
        }
    }
    public int Star
    {
        get
        {
            return _Star;
        }
        set
        {
            _Star = value;
        }
    }
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
        }
    }
    public int SubLevel
    {
        get
        {
            return _SubLevel;
        }
        set
        {
            _SubLevel = value;
        }
    }
    public int GetLevel
    {
        get
        {
            return _GetLevel;
        }
        set
        {
            _GetLevel = value;
        }
    }
    public int Speed
    {
        get
        {
            return _Speed;
        }
        set
        {
            _Speed = value;
        }
    }
    public int cost
    {
        get
        {
            return _cost;
        }
        set
        {
            _cost = value;
        }
    }
    public int tap
    {
        get
        {
            return _tap;
        }
        set
        {
            _tap = value;
        }
    }
    public int cash
    {
        get
        {
            return _cash;
        }
        set
        {
            _cash = value;
        }
    }
    public int Bizbot
    {
        get
        {
            return _bizbot;
        }
        set
        {
            _bizbot = value;
        }
    }
    public int Place
    {
        get
        {
            return _Place;
        }
        set
        {
            _Place = value;
        }
    }
    public string Mode
    {
        get
        {
            return _Mode;
        }
        set
        {
            _Mode = value;
        }
    }
    public string Info
    {
        get
        {
            return _Info;
        }
        set
        {
            _Info = value;
        }
    }
    public string NameSprite
    {
        get
        {
            return _NameSprite;
        }
        set
        {
            _NameSprite = value;
        }
    }
    /// <summary>
    /// Assigns all thirteen stat properties from the arguments; the order of the assignments has no
    /// effect because each writes a separate field.
    /// </summary>
    public void SetAll(int _St, int _L, int _Sl, int _Gl, int _S, int _C, int _t, int _c, int _b, int _p, string _M, string _N, string _I)
    {
        this.Star = _St;
        this.Speed = _S;
        this.cost = _C;
        this.tap = _t;
        this.cash = _c;
        this.Bizbot = _b;
        this.Place = _p;
        this.Mode = _M;
        this.NameSprite = _N;
        this.Level = _L;
        this.SubLevel = _Sl;
        this.GetLevel = _Gl;
        this.Info = _I;
    }
}

/*
 * Plain holder for one shop item's gem, money, tap and gem-conversion amounts, kept in public
 * fields with matching properties; SetAll overwrites all four at once, which purchaseItem uses to
 * load the shared instance.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class purchaseItemInfo : MonoBehaviour {
    public int _Gem;
    public int _monay;
    public int _tap;
    public int _Gconvert;

    public int Gem
    {
        get { return _Gem; }
        set { _Gem = value; }
    }

    public int Monay
    {
        get { return _monay; }
        set { _monay = value; }
    }

    public int tap
    {
        get { return _tap; }
        set { _tap = value; }
    }

    public int GemConvert
    {
        get { return _Gconvert; }
        set { _Gconvert = value; }
    }

    public void SetAll(int _g , int _m , int _t ,int _GC)
    {
        _Gem = _g;
        _monay = _m;
        _tap = _t;
        _Gconvert = _GC;
    }
}

/*
 * Drives the purchase panel for one chosen shop item. ChoseItem decides whether the buy button is
 * enabled, shows the chosen sprite and copies the item's values into the static _purchaseItem,
 * which purchase.BuyItem reads. Update keeps the child references alive and mirrors the selected
 * sprite name.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ScottGarland;

public class purchaseItem : MonoBehaviour {
    public UIPanel ItemPanel;
    public UIButton UIbutton;
    public static UISprite ItemUiBuy;
    public static purchaseItemInfo _purchaseItem;

    private UISprite _select;
    private bool Complate = false;
    void Start()
    {
        ItemUiBuy = transform.Find("PlaceItem").GetComponent<UISprite>();
        _purchaseItem = transform.Find("PlaceItem").GetComponent<purchaseItemInfo>();
        UIbutton = transform.Find("ButtonBuy").GetComponent<UIButton>();

        Closed();
    }

    void Update()
    {
        
        // Comparing a Unity object to false is true both for null and for a destroyed object, so
        // lost references are looked up again.
        if (ItemUiBuy == false)
            ItemUiBuy = transform.Find("PlaceItem").GetComponent<UISprite>();

        if (UIbutton == false)
            UIbutton = transform.Find("ButtonBuy").GetComponent<UIButton>();

        if (_purchaseItem == false)
            _purchaseItem = transform.Find("PlaceItem").GetComponent<purchaseItemInfo>();

        else
        {
            if (_select != null)
            ItemUiBuy.spriteName = _select.spriteName;
        }

           

           
    }

    public void Closed()
    {
        gameObject.SetActive(false);
        ItemPanel.alpha = 1f;
    }

    public void Open()
    {
        ItemPanel.alpha = 0f;
        gameObject.SetActive(true);
    }

    public void ChoseItem(UISprite _e, purchaseItemInfo _I)
    {
        Complate = false;
        UIbutton.isEnabled = true;

        // The button is disabled when the item converts more gems than the player holds, e.g.
        // GemConvert 5 with 3 gems.
        if (_I.GemConvert > 0)
        {
            if (_I.GemConvert <= MainGame.Gem)
                UIbutton.isEnabled = true;

            else
                UIbutton.isEnabled = false;
        }

        if (_I.tap > 0)
        {
            // Tap items stay buyable up to tap level 10 and are disabled above it.
            if (TapsAction.TapLevel <= 10)
            {
                Complate = false;
            }
            else
            {
                Complate = true;
                UIbutton.isEnabled = false;
            }
        }

        _select = _e;

        if (ItemUiBuy == false)
            ItemUiBuy = transform.Find("PlaceItem").GetComponent<UISprite>();

        if (_purchaseItem == false)
            _purchaseItem = transform.Find("PlaceItem").GetComponent<purchaseItemInfo>();

        if (ItemUiBuy != null)
        {
            Open();
            ItemUiBuy.spriteName = _e.spriteName;
            // _Gconvert is the field behind GemConvert, so the copy carries all four values
            // unchanged.
            _purchaseItem.SetAll(_I.Gem, _I.Monay, _I.tap, _I._Gconvert);
        }
    }
}

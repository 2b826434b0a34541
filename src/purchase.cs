/*
 * Runs the shop window. Open shows it only when no base is selected, sets Adviser.AdviserOpen and
 * opens the main UI window; Shake pulses the shop icon. BuyItem spends the selected item's gem
 * conversion as cash, grants its gem, money and tap rewards after a delay, shows a purchase effect
 * and closes the window. The item it buys is the static purchaseItem._purchaseItem.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ScottGarland;

public class purchase : MonoBehaviour {
    public GameObject ShopIcon;

    public void Closed()
    {
        gameObject.SetActive(false);
        Adviser.AdviserOpen = false;
        MainUI.CloseWindow();
    }

    public void Open()
    {
        if (SelectBase._base == null)
        {
            gameObject.SetActive(true);
            Adviser.AdviserOpen = true;
            MainUI.OpenWindow();
            Shake();
        }
    }

    public void Shake()
    {
        // Shakes the scale for 1 s with strength 0.08, then eases back to scale 1 over 0.2 s so
        // the icon ends at its normal size.
        ShopIcon.transform.DOShakeScale(1f, 0.08f, 10, 90, true).OnComplete(() =>
        {
            ShopIcon.transform.DOScale(1f, 0.2f);
        });
    }

    public void BuyItem()
    {
        ConvertItemGemToCash(purchaseItem._purchaseItem.GemConvert);

        // The item's rewards are read when it is bought, so choosing another item before the delay
        // fires does not change what is granted.
        int gem = purchaseItem._purchaseItem.Gem, monay = purchaseItem._purchaseItem.Monay, tap = purchaseItem._purchaseItem.tap;
        DOVirtual.DelayedCall(1.35f, () =>{
            MainGame.ReciveGem(gem);
            MainGame.ReciveMonayAm(monay);
            TapsAction.ReciveTapsLevel(tap);
        });

        // When several reward kinds are positive, the effect name from the last matching branch
        // wins and Closed is scheduled once per branch.
        if (purchaseItem._purchaseItem.Gem > 0)
        {
            MainGame.EffectUi = "BuyGem";
            DOVirtual.DelayedCall(0.5f, () =>
            {
                MainGame.EffectUi = string.Empty;
                Closed();
            });
        }

        if (purchaseItem._purchaseItem.tap > 0)
        {
            MainGame.EffectUi = "BuyTaps";
            DOVirtual.DelayedCall(0.5f, () =>
            {
                MainGame.EffectUi = string.Empty;
                Closed();
            });
        }

        if (purchaseItem._purchaseItem.Monay > 0)
        {
            MainGame.EffectUi = "BuyMonay";
            DOVirtual.DelayedCall(0.5f, () =>
            {
                MainGame.EffectUi = string.Empty;
                Closed();
            });
        }
    }

    public static void ConvertItemGemToCash(int _I)
    {
        if (_I > 0)
        {
            MainGame.EffectUi = "UseGem";
            DOVirtual.DelayedCall(0.5f, () =>
            {
                MainGame.EffectUi = string.Empty;
            });
        }

        // For example, 3 gems at a PriceGem of 100 give 300 cash; with 0 gems, UseGem and
        // ReciveMonay still run with zero.
        int cash = _I * MainGame.PriceGem;
        MainGame.UseGem(_I);
        MainGame.ReciveMonay(cash);
        
    }
}

/*
 * Drives the panel for the selected base, read each frame from the static _base, which is set
 * elsewhere. When _base becomes set, two bars slide on screen, and while it stays set, the labels,
 * sliders, upgrade button and speed icon mirror its fields. When _base clears, the bars slide off
 * and the adviser popup shrinks. Each frame also rebuilds the info text from those of three
 * AdviserInsert.PlaceInsert slots that match the base's place and mode, and sizes the popup from
 * the entry count. Upgrade passes the button press on to _base.Upgrade.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

public class SelectBase : MonoBehaviour
{
    /// <summary>
    /// Shared by every SelectBase; null means nothing is selected. IsBase holds the state seen on
    /// the previous frame, so the slide tweens start only when the selection changes.
    /// </summary>
    public static ShopNew _base;
    private GameObject LevelBurTop;
    private GameObject UPGradeBur;
    private GameObject UpSpeed;
    private bool IsBase;
    private UILabel Lbl_LevelBurTop,Lbl_UPGradeBur,Lbl_Price,Lbnplace;
    private UISlider Sld_LevelBurTop, Sld_UPGradeBur;
    private UIButton Btn_UPGradeBur;
    private UISprite Spt_UPGradeBur, adviserPlace1,
        adviserPlace2, adviserPlace3;

    public List<string> info;
    private bool _Pflage1, _Pflage2, _Pflage3;
    public GameObject ParticleEffect;

    public GameObject _UPLEG;
    public Transform UIBaseAdviser;
    private bool ShowSpeed;

    // Use this for initialization
    void Start ()
	{
	    if (!UpSpeed)
	    {
	        UpSpeed = transform.Find("UPGradeBur/Speed").gameObject;
	    }
        info = new List<string>();
        LevelBurTop = transform.Find("LevelBurTop").gameObject;
        UPGradeBur = transform.Find("UPGradeBur").gameObject;
	    // A duration of 0 puts both bars at their hidden positions, -525 on Y and -700 on X, at
	    // once. Update slides them to -232 and -412 when a base appears.
	    LevelBurTop.transform.DOLocalMoveY(-525, 0, false);
        UPGradeBur.transform.DOLocalMoveX(-700, 0, false);
        Lbl_LevelBurTop = transform.Find("LevelBurTop/Label").GetComponent<UILabel>();
        Lbl_UPGradeBur = transform.Find("UPGradeBur/LevelBurTop_Exem/Label").GetComponent<UILabel>();
        Lbl_Price = transform.Find("UPGradeBur/UpgradeButton/Label").GetComponent<UILabel>();
        Sld_LevelBurTop = transform.Find("LevelBurTop").GetComponent<UISlider>();
        Sld_UPGradeBur = transform.Find("UPGradeBur").GetComponent<UISlider>();
        Btn_UPGradeBur = transform.Find("UPGradeBur/UpgradeButton").GetComponent<UIButton>();
        Spt_UPGradeBur = transform.Find("UPGradeBur/UpgradeButton").GetComponent<UISprite>();
        // References already set in the Inspector are kept; only missing ones are looked up by
        // path.
        if (!UIBaseAdviser)
        {
            UIBaseAdviser = transform.Find("UPGradeBur/UIAdviser/UIBase");
        }
        if (!adviserPlace1)
        {
            adviserPlace1 = transform.Find("UPGradeBur/UIAdviser/UIBase/Place1").gameObject.GetComponent
                <UISprite>();
        }
	    if (!adviserPlace2)
	    {
	        adviserPlace2 = transform.Find("UPGradeBur/UIAdviser/UIBase/Place2").gameObject.GetComponent
	            <UISprite>();
        }
	    if (!adviserPlace3)
	    {
	        adviserPlace3 = transform.Find("UPGradeBur/UIAdviser/UIBase/Place3").gameObject.GetComponent
	            <UISprite>();
        }
	    if (!Lbnplace)
	    {
	        Lbnplace = transform.Find("UPGradeBur/UIAdviser/UIBase/Label").gameObject.GetComponent
	            <UILabel>();
	    }
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up again, each frame, any reference that has been destroyed or was never found.
        if (!adviserPlace1)
        {
            adviserPlace1 = transform.Find("UPGradeBur/UIAdviser/UIBase/Place1").gameObject.GetComponent
                <UISprite>();
        }
        if (!adviserPlace2)
        {
            adviserPlace2 = transform.Find("UPGradeBur/UIAdviser/UIBase/Place2").gameObject.GetComponent
                <UISprite>();
        }
        if (!adviserPlace3)
        {
            adviserPlace3 = transform.Find("UPGradeBur/UIAdviser/UIBase/Place3").gameObject.GetComponent
                <UISprite>();
        }
        if (!UpSpeed)
        {
            UpSpeed = transform.Find("UPGradeBur/Speed").gameObject;
        }
        if (!Lbnplace)
        {
            Lbnplace = transform.Find("UPGradeBur/UIAdviser/UIBase/Label").gameObject.GetComponent
                <UILabel>();
        }
        // IsBase flips in the same step that starts the tween, so each slide runs once per
        // selection change, not on every frame.
        if (!IsBase && _base)
	    {
	        LevelBurTop.transform.DOLocalMoveY(-232, .25f, false);
	        UPGradeBur.transform.DOLocalMoveX(-412, .25f, false);
	        IsBase = true;
	    }
	    if (IsBase && !_base)
	    {
            LevelBurTop.transform.DOLocalMoveY(-525, 0.175f, false);
            UPGradeBur.transform.DOLocalMoveX(-700, 0.175f, false);
            IsBase = false;

	    }
	    if (IsBase && _base)
	    {
	        Lbl_LevelBurTop.text = _base.level.ToString();
	        Lbl_UPGradeBur.text = _base.TString.ToString();
	        Sld_LevelBurTop.value = _base.VuleProgressBarLevel;
	        UpSpeed.SetActive(_base.ShowSpeedUP);

	        // A zero TimeSpan fills the upgrade bar instead of using the base's progress value.
	        if (_base.TString == System.TimeSpan.Zero)
	        {
	            Sld_UPGradeBur.value = 1;
	        }
	        else
	        {
	            Sld_UPGradeBur.value = _base.ProgestVlue;
	        }
	        if (_base.btn_Disable)
	        {
	            Btn_UPGradeBur.state = UIButtonColor.State.Disabled;
            }
	        else
	        {
	            Btn_UPGradeBur.state = UIButtonColor.State.Normal;

	        }
	        Spt_UPGradeBur.spriteName = _base.Btn_spritename;
            Lbl_Price.text = "$ " + _base.GetPrice().ToShow(true);
	        // The thresholds 60 and 60*60 pick the format. Below 60, TString.Seconds is shown with
	        // "Sec", and the number is dropped when time is 0. Below 3600, Minutes and Seconds are
	        // shown with "Min". Otherwise TString's default string is used.
	        if (_base.time < 60)
	        {
	            if (_base.time != 0)
	            {
	                Lbl_UPGradeBur.text = "$" + _base.GetMonay.ToShow(false) + " / " + _base.TString.Seconds+" Sec";

	            }
	            else
	            {
	                Lbl_UPGradeBur.text = "$" + _base.GetMonay.ToShow(false) + " / " +" Sec";

                }

	        }
            else if (_base.time < (60* 60))
            {
                // Seconds is an int, so a TString of 2 min 5 s renders as "2:5", not "2:05".
                Lbl_UPGradeBur.text = _base.GetMonay.ToShow(false) + "/" + _base.TString.Minutes + ":" + _base.TString.Seconds + " Min";

            }
	        else
	        {
                Lbl_UPGradeBur.text = "$" + _base.GetMonay.ToShow(false) + " / " + _base.TString;

            }

            ParticleEffect.SetActive(true);
	    }
	    else
	    {
        // The particle effect is visible only while the panel is showing a base.
        ParticleEffect.SetActive(false);
            // Shrinks the adviser popup only if it is open. Snapping to 1 first makes the shrink
            // always start from full size.
            if (UIBaseAdviser.localScale.x > 0.9) 

	        {
	            UIBaseAdviser.DOScale(1, 0);
	            UIBaseAdviser.DOScale(0, .3f);

	        }


	    }
	    // Cleared each frame, so info only ever holds entries for the current base.
	    if (info != null)
	    {
	        info.Clear();
	    }
	    // A slot counts when its Place equals the base's place and its Mode equals the base's Mode
	    // or is "All"; otherwise the slot shows "ChoseAdvizer_Back". PlaceInsert must have at
	    // least three entries, since indexes 0 to 2 are read.
	    if (adviserPlace1 && _base)
	    {
	        if (AdviserInsert.PlaceInsert[0].Place == _base.place)
	        {
	            if (AdviserInsert.PlaceInsert[0].Mode == _base.Mode || AdviserInsert.PlaceInsert[0].Mode == "All")
	            {
	                adviserPlace1.spriteName = AdviserInsert.PlaceInsert[0].NameSprite;
	                if (info != null)
	                {
	                    info.Add(AdviserInsert.PlaceInsert[0].Info + "\n");

	                }
	                _Pflage1 = true;
	            }
	            else
	            {
	                _Pflage1 = false;
                    adviserPlace1.spriteName = "ChoseAdvizer_Back";
	            }
	        }
	        else
	        {
	            _Pflage1 = false;
                adviserPlace1.spriteName = "ChoseAdvizer_Back";
	        }
	    }
	    if (adviserPlace2 && _base)
	    {
	        if (AdviserInsert.PlaceInsert[1].Place == _base.place)
	        {
	            if (AdviserInsert.PlaceInsert[1].Mode == _base.Mode || AdviserInsert.PlaceInsert[1].Mode == "All")
	            {
	                adviserPlace2.spriteName = AdviserInsert.PlaceInsert[1].NameSprite;
	                if (info != null)
	                {
	                    // Slots 1 and 2 each add a separator before their text. So slot 0 alone
	                    // gives 1 entry, slot 0 plus one other gives 3, all three give 5, and
	                    // slots 1 and 2 without slot 0 give 2 or 4.
	                    info.Add("—————————\n");
	                    info.Add(AdviserInsert.PlaceInsert[1].Info + "\n");
	                }
	                _Pflage2 = true;
	            }
	            else
	            {
	                _Pflage2 = false;
                    adviserPlace2.spriteName = "ChoseAdvizer_Back";
	            }
	        }
	        else
	        {
	            adviserPlace2.spriteName = "ChoseAdvizer_Back";

                _Pflage2 = false;
	        }
	    }

	    if (adviserPlace3 && _base)
	    {
	        if (AdviserInsert.PlaceInsert[2].Place == _base.place)
	        {
	            if (AdviserInsert.PlaceInsert[2].Mode == _base.Mode || AdviserInsert.PlaceInsert[2].Mode == "All")
	            {
	                adviserPlace3.spriteName = AdviserInsert.PlaceInsert[2].NameSprite;
	                if (info != null)
	                {
	                    info.Add("—————————\n");
	                    info.Add(AdviserInsert.PlaceInsert[2].Info + "\n");
	                }
	                _Pflage3 = true;
	            }
	            else
	            {
	                _Pflage3 = false;
                    adviserPlace3.spriteName = "ChoseAdvizer_Back";
	            }
	        }
	        else
	        {
                adviserPlace3.spriteName = "ChoseAdvizer_Back";

                _Pflage3 = false;
	        }
	    }
        // The label is rebuilt from empty each frame by appending every info entry below.
        Lbnplace.text = string.Empty;
	    // Count 1 (slot 0 only) gives height 140, count 3 gives 200 and count 5 gives 275; counts
	    // 0, 2 and 4, where slot 0 is missing, use 105.
	    switch (info.Count)
	    {
	        case 1:
                UIBaseAdviser.GetComponent<UISprite>().height = 140;
                break;
                 case 3:
                UIBaseAdviser.GetComponent<UISprite>().height = 200;
                break;
                 case 5:
                UIBaseAdviser.GetComponent<UISprite>().height = 275;
                break;
                default:
                UIBaseAdviser.GetComponent<UISprite>().height = 105;
                break;

	    }

        foreach (string s in info)
        {

            Lbnplace.text += s;
        }
    }

    public void UIAdviserScale()
    {
        // An open popup (scale above 0.9) snaps to 1 and shrinks to 0 in 0.3 s; otherwise it snaps
        // to 0 and grows to 1. A click during a tween therefore restarts from an end point.
        if (UIBaseAdviser.localScale.x > 0.9)
        {
            UIBaseAdviser.DOScale(1, 0);
            UIBaseAdviser.DOScale(0, .3f);

        }
        else
        {
            UIBaseAdviser.DOScale(0, 0);
            UIBaseAdviser.DOScale(1, .3f);
        }
    }


    public void Upgrade()
    {
        // Forwards only when a base is selected and already shown, passing _UPLEG and the upgrade
        // button's GameObject through to _base.Upgrade.
        if (IsBase && _base)
        {
            _base.Upgrade(_UPLEG,Btn_UPGradeBur.gameObject);

        }
    }

}

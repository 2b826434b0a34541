/*
 * Runs one purchasable income building in a Unity scene. It shows a buy panel until the player
 * pays the starting price, then an upgrade panel whose looping timer pays income each cycle. Start
 * and Update look up child UI objects by path whenever an inspector reference is empty, and Update
 * redraws prices, button states, adviser info and progress every frame. buy creates the Builder
 * held in txt, starts the DOTween timer Progest and subscribes to the MainGame controller; each
 * timer loop, or each getMonay event while txt.time is below 1, calls reset to pay out. Upgrade
 * and UpgradeWithGem change txt and then call Progress, which republishes income per second,
 * advances the level bar and swaps the building model every hundred levels.
 */
using UnityEngine;
using System.Collections.Generic;
using ScottGarland;
using bramevo;
using System;
using DG.Tweening;

 
public class Shop : MonoBehaviour
{

    #region GameObjects
    /// <summary>
    /// Building model prefabs; builder indexes the next one to spawn at GBase, first in Start and
    /// again at each hundred-level step in Progress.
    /// </summary>
    public GameObject[] GbaseUpdate = new GameObject[5];

    /// <summary>
    /// The building model instance currently spawned; Progress destroys and replaces it, and Shake
    /// animates it.
    /// </summary>
    GameObject Gibase;
    GameObject Gmain;
    GameObject Gbuy;
    GameObject UpSpeed;
    GameObject Complate;
    #endregion

    #region Datas
    /// <summary>
    /// Upgrade state (level, time, price, income) for this shop; it stays null until the first
    /// successful buy, and Update, Upgrade, Progress and GetPrice read it.
    /// </summary>
    Builder txt;
    public string type = "Nishabe";
    /// <summary>
    /// Adviser description lines, rebuilt every frame in Update; their Count picks the adviser
    /// panel height.
    /// </summary>
    public List<string> info;
    /// <summary>
    /// Index of the next prefab in GbaseUpdate; it is incremented after each spawn while it is
    /// below 5.
    /// </summary>
    private int builder = 0;
    #endregion

    #region BigIntegerDatas
    public UILabel _Time, _Price, _Money,_level;
   

    /// <summary>
    /// Base income, parsed from Manay in Start and passed to the Builder on the first purchase.
    /// </summary>
    BigInteger _bigmonay = new BigInteger(0);
    /// <summary>
    /// Purchase price, set in Start from NumberClone.
    /// </summary>
    BigInteger _bigprice = new BigInteger(0);
     
   
    /// <summary>
    /// Most recent payout from SetLastMonay; Progress divides it by txt.time to publish income per
    /// second.
    /// </summary>
    BigInteger GetMonay = new BigInteger(0);

    #endregion

    #region Audio


     public AudioClip ACUpgraded, ACNotMonay, ACBuy, ACTap;
    private AudioSource AdUpgraded;
    private AudioSource ADShop;
    private AudioSource UpgradeSound;
    UIPlaySound UPSUpgrade;
    UIPlaySound UPSBuy;

    #endregion

    #region FloatDatas
    /// <summary>
    /// Mirrors ProgressBarLevel.value; both move by 0.04 per level, so 25 levels fill the bar.
    /// </summary>
    public float VuleProgressBarLevel;
    /// <summary>
    /// X scale of GBase recorded in Start; Shake eases the model back to it.
    /// </summary>
    private float GStartScale;
    private float endup;
   
   

    #endregion

    #region UIButton
    UIButton BtnUpgrade, BtnBuy;
    #endregion

    #region Sprite


    UISprite SptBuy;
    UISprite SptUpgraded;
    UISprite adviserPlace1;
    UISprite adviserPlace2;
    UISprite adviserPlace3;
    UISprite TypeBuy;
    UISprite TypeInfo;
    UISprite SptIcon;
    UISprite IconLoader;

    #endregion

    #region ParticleSystem
    ParticleSystem PSCashe;

    #endregion

    #region UILabels


    UILabel LbnBuy;
    UILabel Lbnplace;

  

    #endregion

    #region UnityDeclaration

    #region Camera
    public Camera camera, CameraMain;
    #endregion

    #region Sound
    public AudioClip[] ACCash;

     
    AudioSource ADGBase;

    #endregion

    #region Vector2
    Vector2 screenPos;
    #endregion

    #region Bool
    /// <summary>
    /// BUY turns true once the shop is purchased; it switches Update from the buy panel to the
    /// upgrade panel and stops buy from charging again. shake is set by the first failed Upgrade.
    /// </summary>
    public bool shake, BUY, Secend, btn_Disable;
    bool show;
   
    /// <summary>
    /// True while the upgrade panel is expanded; UIBaseScale toggles it, and Update shows timer
    /// progress on IconLoader only while it is false.
    /// </summary>
    bool BaseScale = true;
    bool _Pflage1, _Pflage2, _Pflage3;
    #endregion

    #region Transform
    public GameObject GBase,GSprite,GConter;
    Transform UIBase;
    Transform UIAdviser;
    Transform UIBaseAdviser;
     
    #endregion

    #region int
    public string Mode,Manay,Price,Btn_spritename;
    /// <summary>
    /// place indexes MainGame.place and MainGame.BizbonPlace, and is matched against each
    /// AdviserInsert slot.
    /// </summary>
    public int place,time,level,LastMonay;
    /// <summary>
    /// Timer progress from 0 to 1, written by Progest and copied to ProgressBar in Update.
    /// </summary>
    public float ProgestVlue;
    /// <summary>
    /// Exponent in the starting price and index into MainGame.MonaySecond.
    /// </summary>
    public int NumberClone;
    /// <summary>
    /// txt.time as a TimeSpan, refreshed in Progress and formatted into _Time by Update.
    /// </summary>
    public TimeSpan TString;
    #endregion

    #region TweenerCore
    DG.Tweening.Tween Progest;
    #endregion

    #region BoxCollider
    BoxCollider BoxCollider;
    #endregion

    #region Progress
    UISlider ProgressBar;
    UISlider ProgressBarLevel;
    /// <summary>
    /// Last two digits of txt.Level once it exceeds 99.
    /// </summary>
    private int EndCount;

    #endregion

   

    #endregion

    #region Functions


 

    #region unity

    /// <summary>
    /// Resolves references, hides the cash effects and, unless the shop is already bought, spawns
    /// the first building model.
    /// </summary>
    private void Start()
    {
        // The price grows by a factor of 21 per NumberClone step: NumberClone 3 loops twice,
        // giving 5*21*21 = 2205, while NumberClone 1 or less keeps 5.
        _bigprice = new BigInteger(5);

        for (int i = 1; i < NumberClone; i++)
        {
            _bigprice *= 21;
        }

        _bigmonay = new BigInteger(Manay);

        info = new List<string>();
         

        // Each lookup below runs only when the field was not set in the inspector, so assigned
        // references win over the path search; the paths are relative to this object.
        if (!UIBase)
        {
            UIBase = transform.Find("Main/UIBase");
        }
        if (!UIAdviser)
        {
            UIAdviser = transform.Find("Main/UIBase/UIAdviser");
        }
        if (!UIBaseAdviser)
        {
            UIBaseAdviser = transform.Find("Main/UIBase/UIAdviser/UIBase");
        }
         

        if (!Gmain)
        {
            Gmain = transform.Find("Main").gameObject;
        }
        if (!Gbuy)
        {
            Gbuy = transform.Find("Buy").gameObject;
        }
         if(!Complate)
        {
            Complate = transform.Find("Main/Complate").gameObject;
        }
        if (!UpSpeed)
        {
            UpSpeed = transform.Find("Main/Speed").gameObject;
        }

        // The collider is taken from GBase and disabled, so taps on the building do nothing until
        // buy enables it.
        if (!BoxCollider && Gmain)
        {
            BoxCollider = GBase.GetComponent<BoxCollider>();
        }

        if (BoxCollider)
        {
            BoxCollider.enabled = false;
        }


        if (!ProgressBar)
        {
            ProgressBar = transform.Find("Main/UIBase/ProgressBar").gameObject.GetComponent<UISlider>();
        }

        if (!ProgressBarLevel)
        {
            ProgressBarLevel = transform.Find("Main/UIBase/ProgressBarLevel").gameObject.GetComponent<UISlider>();
        }

        if (!adviserPlace1)
        {
            adviserPlace1 = transform.Find("Main/UIBase/UIAdviser/UIBase/Place1").gameObject.GetComponent<UISprite>();
        }

        if (!adviserPlace2)
        {
            adviserPlace2 = transform.Find("Main/UIBase/UIAdviser/UIBase/Place2").gameObject.GetComponent<UISprite>();
        }
        if (!adviserPlace3)
        {
            adviserPlace3 = transform.Find("Main/UIBase/UIAdviser/UIBase/Place3").gameObject.GetComponent<UISprite>();
        }

        if (!TypeBuy)
        {
            TypeBuy = transform.Find("Buy/Type").gameObject.GetComponent<UISprite>();
        }

        if (!SptBuy)
        {
            SptBuy = transform.Find("Buy").gameObject.GetComponent<UISprite>();
        }

        if (!BtnBuy)
        {
            BtnBuy = transform.Find("Buy").gameObject.GetComponent<UIButton>();
        }

        if (!LbnBuy)
        {
            LbnBuy = transform.Find("Buy/Label").gameObject.GetComponent<UILabel>();
        }

        if (!Lbnplace)
        {
            Lbnplace = transform.Find("Main/UIBase/UIAdviser/UIBase/Label").gameObject.GetComponent<UILabel>();
        }

        if (!AdUpgraded)
        {
            AdUpgraded = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<AudioSource>();
        }

        if (!UPSUpgrade)
        {
            UPSUpgrade = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<UIPlaySound>();
        }

        if (!UPSBuy)
        {
            UPSBuy = transform.Find("Buy").gameObject.GetComponent<UIPlaySound>();
        }

        if (!BtnUpgrade)
        {
            BtnUpgrade = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<UIButton>();
        }

        if (!SptUpgraded)
        {
            SptUpgraded = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<UISprite>();
        }

        if (!SptIcon)
        {
            SptIcon = transform.Find("Main/IconBase").gameObject.GetComponent<UISprite>();
        }
        if (!IconLoader)
        {
            IconLoader = transform.Find("Main/Loader").gameObject.GetComponent<UISprite>();
        }
        if (!UpgradeSound)
        {
            UpgradeSound = transform.Find("Main/UpgradeSound").gameObject.GetComponent<AudioSource>();
        }

        if (!ADShop)
        {
            ADShop = GetComponent<AudioSource>();
        }
        if(!PSCashe && GSprite )
            {
            PSCashe = GSprite.GetComponent<ParticleSystem>();
        }

        if (!ADGBase && GSprite)
            {
            ADGBase = GSprite.GetComponent<AudioSource>();
        }

        // The cash particles stay off until the first payout; reset turns looping on briefly
        // later.
        if (PSCashe)
        {
            PSCashe.loop = false;
            PSCashe.Stop();
        }

        // The adviser panel starts collapsed; UIAdviserScale opens it.
        if (UIBaseAdviser)
        {
            UIBaseAdviser.DOScale(0, 0);
        }
        if (TypeBuy)
        {
            TypeBuy.spriteName = type;
        }
        if (SptIcon)
        {
            SptIcon.spriteName = type;
        }
        GStartScale = GBase.transform.localScale.x;


        // Only an unbought shop spawns a model here; with builder 0 it spawns GbaseUpdate[0] and
        // moves builder on to 1.
        if (!BUY)
        {
            if (builder < 5)
            {
                Gibase = Instantiate(GbaseUpdate[builder], GBase.transform.position, GBase.transform.rotation);
                builder++;
            }
            else
            {
                Gibase = Instantiate(GbaseUpdate[5], GBase.transform.position, GBase.transform.rotation);
            }
        }
          
   
    }

    /// <summary>
    /// Runs every frame: it re-resolves missing references, refreshes the buy state, adviser text,
    /// upgrade panel and progress, and finally keeps the panel over the building.
    /// </summary>
    private void Update()
    {

        if (!UIBase)
        {
            UIBase = transform.Find("Main/UIBase").gameObject.GetComponent<Transform>();
        }
        if (!Gmain)
        {
            Gmain = transform.Find("Main").gameObject;
        }
        if (!Gbuy)
        {
            Gbuy = transform.Find("Buy").gameObject;
        }


        if (!UpSpeed)
        {
            UpSpeed = transform.Find("Main/Speed").gameObject;
        }
 
         

    
        if (!Complate)
        {
            Complate = transform.Find("Main/Complate").gameObject;
        }

        // Unlike Start, this fallback takes the collider from Gmain, not from GBase.
        if (!BoxCollider && Gmain)
        {
            BoxCollider = Gmain.GetComponent<BoxCollider>();
        }
 
        if (!ProgressBar)
        {
            ProgressBar = transform.Find("Main/UIBase/ProgressBar").gameObject.GetComponent<UISlider>();
        }

    
        if (!adviserPlace1)
        {
            adviserPlace1 = transform.Find("Main/UIBase/UIAdviser/UIBase/Place1").gameObject.GetComponent<UISprite>();
        }

        if (!adviserPlace2)
        {
            adviserPlace2 = transform.Find("Main/UIBase/UIAdviser/UIBase/Place2").gameObject.GetComponent<UISprite>();
        }
        if (!adviserPlace3)
        {
            adviserPlace3 = transform.Find("Main/UIBase/UIAdviser/UIBase/Place3").gameObject.GetComponent<UISprite>();
        }

        if (!TypeBuy)
        {
            TypeBuy = transform.Find("Buy/Type").gameObject.GetComponent<UISprite>();
        }

        // Re-applied every frame, so a change to type shows without a restart.
        if (TypeBuy)
        {
            TypeBuy.spriteName = type;
        }

        if (!SptBuy)
        {
            SptBuy = transform.Find("Buy").gameObject.GetComponent<UISprite>();
        }

        if (!BtnBuy)
        {
            BtnBuy = transform.Find("Buy").gameObject.GetComponent<UIButton>();
        }

        if (!LbnBuy)
        {
            LbnBuy = transform.Find("Buy/Label").gameObject.GetComponent<UILabel>();
        }

        if (!Lbnplace)
        {
            Lbnplace = transform.Find("Main/UIBase/UIAdviser/UIBase/Label").gameObject.GetComponent<UILabel>();
        }

        if (!AdUpgraded)
        {
            AdUpgraded = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<AudioSource>();
        }

        if (!UPSUpgrade)
        {
            UPSUpgrade = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<UIPlaySound>();
        }

        if (!UPSBuy)
        {
            UPSBuy = transform.Find("Buy").gameObject.GetComponent<UIPlaySound>();
        }

        if (!BtnUpgrade)
        {
            BtnUpgrade = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<UIButton>();
        }

        if (!SptUpgraded)
        {
            SptUpgraded = transform.Find("Main/UIBase/UpgradeButton").gameObject.GetComponent<UISprite>();
        }

        if (!SptIcon)
        {
            SptIcon = transform.Find("Main/IconBase").gameObject.GetComponent<UISprite>();
        }
        if (!IconLoader)
        {
            IconLoader = transform.Find("Main/Loader").gameObject.GetComponent<UISprite>();
        }
        if (!UpgradeSound)
        {
            UpgradeSound = transform.Find("Main/UpgradeSound").gameObject.GetComponent<AudioSource>();
        }

        if (!ADShop)
        {
            ADShop = GetComponent<AudioSource>();
        }
        if (!PSCashe && GSprite)
        {
            PSCashe = GSprite.GetComponent<ParticleSystem>();
        }

        if (!ADGBase && GSprite)
        {
            ADGBase = GSprite.GetComponent<AudioSource>();
        }

        if (BtnBuy)
        {
        
            // Before purchase the button mirrors the test in buy: money strictly above _bigprice
            // and the place unlocked, so equal money counts as not enough. The clip set here is
            // the one UPSBuy plays on click.
            if (!BUY)
            {
            if(MainGame.Monay > _bigprice && MainGame.place[place])
                {
                    BtnBuy.state = UIButtonColor.State.Normal;
              UPSBuy.audioClip = ACBuy;
                }
            else
                {
                    BtnBuy.state = UIButtonColor.State.Disabled;
                    UPSBuy.audioClip = ACNotMonay;
                }
            }

           
        }

        if (LbnBuy)
        {
            LbnBuy.text = "$" + _bigprice.ToShow();
        }
        // info is cleared and rebuilt every frame, so adviser changes show at once.
        if(info!= null)
            {
            info.Clear();
        }
           
            
        // Each of the three AdviserInsert slots adds its text when its Place equals place and its
        // Mode equals Mode or is "All"; otherwise its icon falls back to "BackLoader".
        if (adviserPlace1)
        {
         

            if (AdviserInsert.PlaceInsert[0].Place == place)
            {
                if (AdviserInsert.PlaceInsert[0].Mode == Mode || AdviserInsert.PlaceInsert[0].Mode == "All")
                {
                    adviserPlace1.spriteName = AdviserInsert.PlaceInsert[0].NameSprite;
                    if (info != null)
                        info.Add(AdviserInsert.PlaceInsert[0].Info + '\n');
                    _Pflage1 = true;
                }
                else
                {
                    _Pflage1 = false;
                    adviserPlace1.spriteName = "BackLoader";
                }
            }
            else
            {
                _Pflage1 = false;
                adviserPlace1.spriteName = "BackLoader";
            }
        }

        if (adviserPlace2)
        {
          
            // Slots 2 and 3 add a separator line before their text, so each of them adds two
            // entries to info.
            if (AdviserInsert.PlaceInsert[1].Place == place)
            {
                if (AdviserInsert.PlaceInsert[1].Mode == Mode || AdviserInsert.PlaceInsert[1].Mode == "All")
                {
                    adviserPlace2.spriteName = AdviserInsert.PlaceInsert[1].NameSprite;
                    if (info != null)
                    {
                        info.Add("—————————" + '\n');
                        info.Add(AdviserInsert.PlaceInsert[1].Info + '\n');
                    }
                    _Pflage2 = true;
                }
                else
                {
                    _Pflage2 = false;
                    adviserPlace2.spriteName = "BackLoader";
                }
            }
            else
            {
              
                adviserPlace2.spriteName = "BackLoader";
                _Pflage2 = false;
            }
        }

        if (adviserPlace3)
        {
        

            if (AdviserInsert.PlaceInsert[2].Place == place)
            {
                if (AdviserInsert.PlaceInsert[2].Mode == Mode || AdviserInsert.PlaceInsert[2].Mode == "All")
                {
                    adviserPlace3.spriteName = AdviserInsert.PlaceInsert[2].NameSprite;
                    if (info != null)
                    {
                        info.Add("—————————" + '\n');
                        info.Add(AdviserInsert.PlaceInsert[2].Info + '\n');
                    }
                    
                    _Pflage3 = true;
                }
                else
                {
                    _Pflage3 = false;
                    adviserPlace3.spriteName = "BackLoader";
                }
            }
            else
            {
                
                adviserPlace3.spriteName = "BackLoader";
                _Pflage3 = false;
            }
        }

        // The label is cleared before the concatenation below, so lines are not appended twice.
        Lbnplace.text = String.Empty;
        // A count of 1 is slot 1 alone, 3 is slot 1 plus one other slot, and 5 is all three slots;
        // every other count uses height 105.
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
        foreach(string _info in info)
            {
            Lbnplace.text+= _info;
            
        }
        
        // Once bought, the upgrade panel shows the discounted price from GetPrice, the level and
        // the timer.
        if (BUY)
        {
         

            _Price.text = "$ "+ GetPrice().ToShow();
            _level.text = txt.level.ToString();
            level = txt.level;
            time = txt.time;
            // Affordability here uses txt.Price, the same test Upgrade applies.
            if (txt.Price <= MainGame.Monay )
            {
                UPSUpgrade.audioClip = ACUpgraded;
                BtnUpgrade.state = UIButtonColor.State.Normal;
                btn_Disable = false;
            }
            else
            {
                UPSUpgrade.audioClip = ACNotMonay;
                BtnUpgrade.state = UIButtonColor.State.Disabled;
                btn_Disable = true;
            }
            // TString comes from txt.time, and the format depends on its length: 45 shows "45",
            // 125 shows "2:5", and 3700 uses the TimeSpan format "01:01:40".
            if (txt.time < 60)
            {
                _Time.text = TString.Seconds.ToString();
            }
          else if(txt.time < 3600)
            {
                _Time.text = TString.Minutes.ToString() + ":" + TString.Seconds.ToString();
            }
            else
            {
                _Time.text = TString.ToString();
            }
            Gmain.SetActive(true);
            Gbuy.SetActive(false);
            // The button turns yellow when the next level is a multiple of 25 (for example at
            // level 24); if money runs short there, Upgrade offers the gem menu.
            if((txt.Level + 1) % 25 == 0)
            {
                SptUpgraded.spriteName = "Button_Yes";
                Btn_spritename = "UpgradeButton_Yellow";

            }
            else
            {
                SptUpgraded.spriteName = "Button";
                Btn_spritename = "UpgradeButton";
            }
        }
        else
        {
            Gmain.SetActive(false);
            Gbuy.SetActive(true);
        }

       
        // txt is null until buy, so progress is left untouched before the first purchase.
        if (txt != null)
        {
            // A time of 0 shows the complete mark and full bars; otherwise the bars follow
            // ProgestVlue.
            if (txt.time != 0)
            {
                Complate.SetActive(false);
                ProgressBar.value = ProgestVlue;
                if(!BaseScale)
                {
                    IconLoader.fillAmount = ProgestVlue;
                }
                else
                {
                    IconLoader.fillAmount = 1;
                }
                 
            }
            else
            {
                Complate.SetActive(true);
                ProgressBar.value = 1;
                IconLoader.fillAmount = 1;
            }
        }
      
        // Keeps the panel over GBase as the camera moves.
        Display(GBase.transform.position);
    }
    /// <summary>
    /// Handler for the controller's getMonay event. Once txt.time is below 1 it kills the looping
    /// timer and calls reset directly, so each event yields one payout.
    /// </summary>
    void Getmonay()
    {
        if (txt.time <1)
        {
            if (Progest.IsPlaying())
            {
                Progest.Kill();
            }
            reset();
        }
    }
    #endregion
    /// <summary>
    /// Buys the shop when money is strictly above _bigprice and the place is unlocked; otherwise it
    /// shakes the shop. A later call keeps txt and does not charge again, but it restarts the timer
    /// and reruns Progress.
    /// </summary>
    public void buy()
    {
        if (MainGame.Monay > _bigprice && MainGame.place[place])
        {
            if (txt == null)
            {
                txt = new Builder(1, time, 1, _bigprice,_bigmonay,NumberClone);
            }
         // This is the x offset UIBaseScale uses for the expanded panel, matching the UIBase scale
         // of 1 set below.
         Gmain.transform.DOLocalMoveX(-80, 0);
        // Income is computed before Progress, which publishes it per second.
        GetMonay = SetLastMonay();
            if (!BUY)
            {
                BUY = true;
                MainGame.UseMonay(_bigprice);
            }
       

        

            UIBase.DOScale(1, 0);
            ProgestVlue = 0;
            time = txt.time;
            // One 0.04 step stands for level 1.
            ProgressBarLevel.value = 0.04f;
            VuleProgressBarLevel = 0.04f;
           // Drives ProgestVlue from 0 to 1 over `time` seconds, looping forever. Each completed
           // loop calls reset, which pays out. Progress() later rescales its speed through
           // timeScale. A repeat call replaces the running timer.
           if (Progest != null)
           {
               Progest.Kill();
           }
           Progest = DOTween.To(() => ProgestVlue, x => ProgestVlue = x, 1, time).SetEase(Ease.Linear).SetLoops(-1).OnStepComplete(reset);
            Progress();
            // From here on, taps on GBase reach OnTap.
            BoxCollider.enabled = true;
            GetPrice();
            if(MainGame.Control != null)
            {
        // Subscribes to the controller's money event, once however often buy is called.
        MainGame.Control.getMonay -= Getmonay;
        MainGame.Control.getMonay += Getmonay;
            }
           
        }
        else
        {
            transform.DOShakePosition(0.1f, 3, 10, 90, false, true);
        }
       
    }
    /// <summary>
    /// Called after buy and after each upgrade. It publishes income per second, advances the level
    /// bar, swaps the model at each hundred-level step and rescales the timer to txt.time.
    /// </summary>
    void Progress()
    {
        if(txt.time !=0)
            {
        // GetMonay 1200 with txt.time 30 publishes "40", and a time of 0 publishes the whole
        // payout. GetMonay is the value from the last buy or payout and is not recomputed here.
        MainGame.MonaySecond[NumberClone] = (GetMonay / txt.time).ToString ();
        }
        else
        {
             MainGame.MonaySecond[NumberClone] = (GetMonay).ToString();
        }
        if(txt.Level>99)
            {
            // Takes the last two digits of the level: 250 gives 50 and 300 gives 0.
            EndCount = Convert.ToInt16(txt.Level.ToString()
           .Substring(txt.Level.ToString().Length - 2, 2));
        }
        // Below 100 the milestone test uses the level itself; above that it uses EndCount, so the
        // same 25-level rhythm repeats in every hundred.
        if(txt.Level < 100)
        {
            if ((txt.Level % 25) == 0)
            {
                ProgressBarLevel.value = 0;
                VuleProgressBarLevel = 0;
                // Shows the speed-up banner for one second; the true argument makes the delay
                // ignore the time scale.
                UpSpeed.SetActive(true);
                DOVirtual.DelayedCall(1, () =>
                 {
                UpSpeed.SetActive(false);
                 }, true);
                
            }
            else
            {
                ProgressBarLevel.value += 0.04f;
                VuleProgressBarLevel += 0.04f;
            }
        }
        else
        {
            if ((EndCount % 25) == 0)
            {
                ProgressBarLevel.value = 0;
                VuleProgressBarLevel = 0;
                UpSpeed.SetActive(true);
                DOVirtual.DelayedCall(1, () =>
                {
                    UpSpeed.SetActive(false);
                }, true);

            }
            else
            {
                ProgressBarLevel.value += 0.04f;
                VuleProgressBarLevel += 0.04f;
            }
            // At each hundred levels (100, 200, ...) the model flattens over 0.2 s and is
            // destroyed, and the next prefab is spawned and springs back to scale 1.
            if (EndCount == 0)
            {
                Gibase.transform.DOScaleY(0, 0.2f).OnComplete(()=>
                {
                    Destroy(Gibase);
                    UpgradeSound.Play();
                    if (builder < 5)
                    {
                        Gibase = Instantiate(GbaseUpdate[builder], GBase.transform.position, GBase.transform.rotation);
                        builder++;
                    }
                    else
                    {
                        Gibase = Instantiate(GbaseUpdate[5], GBase.transform.position, GBase.transform.rotation);
                    }
                    Gibase.transform.DOScaleY(0,0);
                    Gibase.transform.DOShakeScale(0.15f,1,5,45,true).OnComplete(()=>
                    {
                        Gibase.transform.DOScale(1, 0.15f).SetEase(Ease.InOutCirc);
                    });
                }
                    );
            }
        }
       
        TString = TimeSpan.FromSeconds(txt.time);
        if (txt.time != 0)
        {
            // Stretches or shrinks the looping payout tween without rebuilding it. A timeScale of
            // the tween's own duration / txt.time makes one loop last txt.time seconds. With a
            // duration of 60 and txt.time 30 the scale is 2, so a cycle lasts 30 seconds.
            Progest.timeScale = Progest.Duration(false) / txt.time;
        }
        else
        {
            ProgressBar.value =1;
        }
    }
    /// <summary>
    /// Payout per cycle: base money, plus its bizbotupdate multiple, plus its BizBouns multiple,
    /// all times the global and per-place factors. For example Money 100, bizbotupdate 1, BizBouns
    /// 2, BizbonGlobal 1 and BizbonPlace 3 give (100+100+200)*1*3 = 1200.
    /// </summary>
    BigInteger SetLastMonay()
    {
        BigInteger _percent = txt.Money;
        _percent *= MainGame.BizBouns;

        return (txt.Money + txt.Money * MainGame.bizbotupdate + _percent ) * MainGame.BizbonGlobal * new BigInteger(MainGame.BizbonPlace[place]);
    }
    #region midel

    /// <summary>
    /// Wobbles the current model for one second, then eases it back to GStartScale over 0.2 s.
    /// </summary>
    public void Shake()
    {
        Gibase.transform.DOShakeScale(1, 0.08f, 10, 90, true).OnComplete(() =>
        {
            Gibase.transform.DOScale(GStartScale, 0.2f);
        });
    }

    /// <summary>
    /// Makes one payout; it is called on every timer loop and by Getmonay. It recomputes income so
    /// that multiplier changes since the purchase count, credits it times ProfitX2 and spawns a
    /// floating counter label.
    /// </summary>
    void reset()
    {
        GetMonay = SetLastMonay();
        MainGame.ReciveMonay(GetMonay*Profitbooster.ProfitX2);
        GameObject Conter = Instantiate(GConter, transform);
        Conter.GetComponent<UILabel>().text = "$ " + (GetMonay * Profitbooster.ProfitX2).ToShow();
        // The counter label is destroyed when this 0.8 s tween ends.
        DOTween.To(() => endup, x => endup = x, -60, 0.8f).OnComplete(() =>
        {
            Destroy(Conter.gameObject);
        });



        // PSCashe and ADGBase both come from GSprite, so this block needs it.
        if (GSprite)
        {
            // Looping stays on for 0.3 s of unscaled time and is then turned off, so the particles
            // finish their current cycle and stop.
            PSCashe.loop = true;
            // Random.Range with int arguments excludes the upper bound, so the index is within
            // ACCash when it holds clips.
            int rand = UnityEngine.Random.Range(0, ACCash.Length);


            if (!PSCashe.loop)
            {
                PSCashe.Play();
            }
            if (!PSCashe.isPlaying)
            {
                PSCashe.Play();
            }
            ADGBase.clip = ACCash[rand];
            // The cash sound plays only when the camera is at this shop's place.
            if (MoveCamera.Place == place)
                ADGBase.Play();
            DOVirtual.DelayedCall(0.3f, () =>
            {
                PSCashe.loop = false;
            }, true);

        }

    }
    #endregion


    /// <summary>
    /// Acts only on a tap that starts on GBase of a bought shop: it makes this shop's ShopNew
    /// component the SelectBase._base, toggles the upgrade panel and shakes the model.
    /// </summary>
    public void OnTap(TapGesture gesture)
    {
        var o = gesture.StartSelection;
        if (o == GBase)
        {
            if (BUY)
            {
                SelectBase._base = GetComponent<ShopNew>();
                UIBaseScale();
                Shake();
            }
        }
    }

    #region Sound
    /// <summary>
    /// Plays the shop sound unless it is already playing, so repeated taps do not restart it.
    /// </summary>
    public void Taps()
    {
        SetAudio("Taps");
        if (!ADShop.isPlaying)
        {
            ADShop.Play();
        }
    }
    #endregion
    /// <summary>
    /// When txt.Price fits in MainGame.Monay, it upgrades through the Builder and refreshes through
    /// Progress. Otherwise it stops the upgrade sound, shakes only while shake is false (and then
    /// sets it), and opens the gem menu when the next level is a 25-level milestone.
    /// </summary>
    public void Upgrade()
    {
        
        if(txt.Price <= MainGame.Monay)
        {
            
                txt.Upgrade();
                Progress();

        }
        else
        {
            AdUpgraded.Stop();
            if (!shake)
            {
                transform.DOShakePosition(0.1f, 5, 10, 90, false, true);
                shake = true;
            }
           
            if ((txt.Level + 1) % 25 == 0)
            {
                UseGem.SetAll(GetComponent<Shop>(), 4);
                UseGem.OpenMeno = true;
            }
        }
    }

    /// <summary>
    /// Has no money check of its own; it runs the Builder's gem upgrade and then the same refresh
    /// as Upgrade.
    /// </summary>
    public void UpgradeWithGem()
    {
        txt.UpgradewithGem();
        Progress();
    }
    /// <summary>
    /// Toggles the upgrade panel by its current scale. Above 0.9 counts as open, so a call during
    /// an animation decides by how far the tween has got. Closing slides Gmain to x 70 and clears
    /// BaseScale; opening slides it to x -80.
    /// </summary>
    public void UIBaseScale()
    {
         
        if (UIBase.localScale.x >0.9)
        {

            UIBase.DOScale(0, 0.3f);
            Gmain.transform.DOLocalMoveX(70,0.3f);
            BaseScale = false;


        }
        else
        {
            UIBase.DOScale(1, 0.3f);
            Gmain.transform.DOLocalMoveX(-80, 0.3f);
            BaseScale = true;
        }

    }

    /// <summary>
    /// Snaps the adviser panel to its current end state, then tweens it to the other over 0.3 s, so
    /// each call animates fully from 1 to 0 or from 0 to 1.
    /// </summary>
    public void UIAdviserScale()
    {

        if (UIBaseAdviser.localScale.x > 0.9)
        {

            UIBaseAdviser.DOScale(1, 0);
            UIBaseAdviser.DOScale(0, 0.3f);

        }
        else
        {
            UIBaseAdviser.DOScale(0, 0);
            UIBaseAdviser.DOScale(1,0.3f);
        }
        
    }
    /// <summary>
    /// Reactivates this object and projects pos through CameraMain to the screen and back through
    /// camera, which places this object over pos in that camera's world.
    /// </summary>
    public void Display(Vector3 pos)
    {
        
        gameObject.SetActive(true);
         screenPos = CameraMain.WorldToScreenPoint(pos);
        
        gameObject.transform.position = camera.ScreenToWorldPoint(screenPos);
        
    }
    public void SetAudio(string _St)
    {
        switch (_St)
        {
            case "tap":
                ADShop.clip = ACTap;
                break;
            case "buy":
                ADShop.clip = ACBuy;
                break;
            case "Disable":
                ADShop.clip = ACNotMonay;
                break;
            default:

                ADShop.clip = ACBuy;
                break;
        }
        ADShop.clip = ACTap;
    }
    /// <summary>
    /// Upgrade price after the adviser discount. The cost of each matching slot (the same test as
    /// in Update) adds up to a percent, capped at 80.
    /// </summary>
    public BigInteger GetPrice()
    {
        int cost = 0;
        BigInteger newPrice = new BigInteger(0);
        if (AdviserInsert.PlaceInsert[0].Mode == Mode || AdviserInsert.PlaceInsert[0].Mode == "All")
        {
            if (AdviserInsert.PlaceInsert[0].Place == place)
            {
                cost += AdviserInsert.PlaceInsert[0].cost;
            }
        }
      
        if (AdviserInsert.PlaceInsert[1].Mode == Mode || AdviserInsert.PlaceInsert[1].Mode == "All")
        {
            if (AdviserInsert.PlaceInsert[1].Place == place)
            {
                cost += AdviserInsert.PlaceInsert[1].cost;
            }
        }

        if (AdviserInsert.PlaceInsert[2].Mode == Mode|| AdviserInsert.PlaceInsert[2].Mode == "All")
        {
            if (AdviserInsert.PlaceInsert[2].Place == place)
            {
                cost += AdviserInsert.PlaceInsert[2].cost;
            }
        }
      if (cost <80)
        {
            // The division by 100 comes first: price 2000 with cost 30 takes off 2000/100*30 =
            // 600, giving 1400, while a cost of 95 is capped at 80 and gives 400.
            newPrice = (txt.price - ((txt.price / 100) * cost));
        }
        else
        {
            newPrice = (txt.price - ((txt.price / 100) * 80));
        }
       
        return newPrice; 
    }
    #endregion
}

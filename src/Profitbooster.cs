/*
 * Runs a profit-boost popup. It finds its child window, buttons, slider, label and audio source by
 * path. Opening or closing the window sets the shared Adviser.Adviserchange flag and notifies
 * MainUI. Buying sets the static ProfitX2 multiplier to 2, fills the slider, disables both
 * buttons, then closes the window after a short delay. Update finds again any reference that is
 * still missing, so the lookups in Start are repeated each frame until they succeed.
 */
using UnityEngine;
using DG.Tweening;

public class Profitbooster : MonoBehaviour 
{
    private GameObject WindowsProfit;
    private UIButton _btnProfit;
    private UIButton _btnClose;
    private UISlider _slProfit;
    private UILabel _labelProfit;
    public AudioClip ACbost;
    public AudioClip ACOpen;
    private AudioSource ASBost;
	
	/// <summary>
	/// Static, so every instance and other classes read the same value. It starts at 1 and
	/// ProfitBuy sets it to 2; nothing in this class sets it back.
	/// </summary>
	public static int ProfitX2 = 1;

    // Use this for initialization
    void Start()
    {
        // Paths are relative to this object; if a child is absent, Find returns null and the
        // .gameObject access throws.
        WindowsProfit = transform.Find("ProfitBoost").gameObject;

        _btnProfit = transform.Find("ProfitBoost/ProfitBuy").GetComponent<UIButton>();
        _btnClose = transform.Find("ProfitBoost/Close").GetComponent<UIButton>();
        ASBost = GetComponent<AudioSource>();
        _slProfit = transform.Find("ProfitBoost/BosstLoader").GetComponent<UISlider>();
        // Unlike the other references, _labelProfit is looked up only here and is not found again
        // in Update.
        _labelProfit = transform.Find("SpeedProfit/Label").GetComponent<UILabel>();

    }

    // Update is called once per frame
    void Update()
    {
        if (!WindowsProfit)
        {
            WindowsProfit = transform.Find("ProfitBoost").gameObject;
        }
        if (!_btnProfit)
        {
            _btnProfit = transform.Find("ProfitBoost/ProfitBuy").GetComponent<UIButton>();
        }
        if (!_btnClose)
        {
            _btnClose = transform.Find("ProfitBoost/Close").GetComponent<UIButton>();
        }
        if (!ASBost)
        {
            ASBost = GetComponent<AudioSource>();
        }
        if (!_slProfit)
        {
            _slProfit = transform.Find("ProfitBoost/BosstLoader").GetComponent<UISlider>();
        }
    }

    public void OpenWindow()
    {
        ASBost.clip = ACOpen;
        ASBost.Play();
        WindowsProfit.SetActive(true);
        // While this flag is true, ScaleUiButton shrinks its object to zero every frame and
        // ignores its toggle.
        Adviser.Adviserchange = true;
        MainUI.OpenWindow();
    }
    public void CloseWindow()
    {
        ASBost.clip = ACOpen;
        ASBost.Play();
        WindowsProfit.SetActive(false);
        Adviser.Adviserchange = false;
        MainUI.CloseWindow();
    }
    public void ProfitBuy()
    {

        ASBost.clip = ACbost;
        ASBost.Play();
        // Tweens the slider's value from its current value up to 1 over 0.5 seconds, using the
        // getter and setter lambdas.
        DOTween.To(() => _slProfit.value, x => _slProfit.value = x, 1f, 0.5f);
        _labelProfit.text = "2x Profits\n4:00";
        ProfitX2 = 2;
        // Both buttons are disabled for the 0.8-second wait; only Close is enabled again
        // afterwards, so the buy button stays disabled.
        if (_btnProfit)
        {
            _btnProfit.isEnabled = false;
        }
        if (_btnClose)
        {
            _btnClose.isEnabled = false;
        }
        // The trailing true makes the delay ignore Time.timeScale. After 0.8 s, CloseWindow plays
        // the open clip, hides the window and clears Adviserchange.
        DOVirtual.DelayedCall(0.8f, () =>
        {
            CloseWindow();
            if (_btnClose)
            {
                _btnClose.isEnabled = true;
            }
        },true);
    }
}

/*
 * Fills an adviser detail window from the static AdviserInfo and animates its level bar. OnEnable
 * looks up lost child widgets again, subscribes to the adviser's upgrade and last events,
 * registers the info with adviser and writes the labels; OnDisable removes both handlers. Last
 * stores the level numbers it receives and sets the bar at once. Windows, run on an upgrade,
 * animates the bar from those stored numbers to the owned item's current ones.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ScottGarland;

public class windowsAdviserInfo : MonoBehaviour {
    public static AdviserInfo AdviserInfo;
    public Adviser adviser;
    UILabel Information;
    UILabel Level;
    UILabel Labal;
    UISprite iconPlace;
    UISprite iconMode;
    UISlider Slider;
    GameObject Duplicate;

    int level;
    int sublevel;
    int getlevel;
    bool DP = false;
    void Start()
    {
        Information = transform.Find("InfoAdviser/Label").GetComponent<UILabel>();
        Labal = transform.Find("Label").GetComponent<UILabel>();
        iconPlace = transform.Find("InfoAdviser/iconPlace").GetComponent<UISprite>();
        iconMode = transform.Find("InfoAdviser/iconMode").GetComponent<UISprite>();
        Slider = transform.Find("InfoAdviser/LoadLevel").GetComponent<UISlider>();
        Duplicate = transform.Find("Duplicate").gameObject;
        Level = transform.Find("InfoAdviser/LoadLevel/Label").GetComponent<UILabel>();

        
    }

    private void OnDisable()
    {
        // Removing a newly built delegate works because delegate removal matches by target and
        // method, not by instance.
        adviser.AdviserUpgrade -= new Adviser.Upgrade(Windows);
        adviser.AdviserLast -= new Adviser.Last(Last);
    }

    private void OnEnable()
    {
        if (Information == false)
            Information = transform.Find("InfoAdviser/Label").GetComponent<UILabel>();

        if (iconPlace == false)
            iconPlace = transform.Find("InfoAdviser/iconPlace").GetComponent<UISprite>();

        if (iconMode == false)
            iconMode = transform.Find("InfoAdviser/iconMode").GetComponent<UISprite>();

        if (Duplicate == false)
            Duplicate = transform.Find("Duplicate").gameObject;

        if (Level == false)
            Level = transform.Find("InfoAdviser/LoadLevel/Label").GetComponent<UILabel>();

        if (Slider == false)
            Slider = transform.Find("InfoAdviser/LoadLevel").GetComponent<UISlider>();

        if (Labal == false)
            Labal = transform.Find("Label").GetComponent<UILabel>();

        // Subscribing here and unsubscribing in OnDisable keeps one handler pair per enabled
        // period, so re-enabling does not double the calls.
        adviser.AdviserUpgrade += new Adviser.Upgrade(Windows);
        adviser.AdviserLast += new Adviser.Last(Last);

        Duplicate.SetActive(false);
        DP = false;

        if (AdviserInfo != null)
        {
            if (Information != null)
            {
                Labal.text = "Level " + AdviserInfo.GetLevel;
                Level.text = AdviserInfo.Level + "/" + AdviserInfo.SubLevel;
                adviser.AddAdviser(AdviserInfo);

                // If the player already owns an adviser with the same sprite name, the duplicate
                // marker shows and the level text switches to that owned item's level and
                // sublevel.
                foreach (AdviserItem i in MainGame.AdviserHave)
                {
                    if (AdviserInfo.NameSprite == i.NameSprite)
                    {
                        Duplicate.SetActive(true);
                        Level.text = i.Level + "/" + i._SubLevel;
                    }
                }

                // These checks overwrite one another, so the last positive stat wins: tap over
                // Speed over cost over cash.
                if (AdviserInfo.cash > 0)
                {
                    Information.text = "Cash to" + AdviserInfo.cash + "";
                }

                if (AdviserInfo.cost > 0)
                {
                    Information.text = "Cost Shop" + AdviserInfo.cost + "";
                }

                if (AdviserInfo.Speed > 0)
                {
                    Information.text = "Speed Working" + AdviserInfo.Speed + " To Up";
                }

                if (AdviserInfo.tap > 0)
                {
                    Information.text = "Best Tap" + AdviserInfo.tap + "";
                }

                switch (AdviserInfo.Place)
                {
                    case (1):
                        iconPlace.spriteName = "";
                        break;

                    case (2):
                        iconPlace.spriteName = "";
                        break;

                    case (3):
                        iconPlace.spriteName = "";
                        break;

                    case (4):
                        iconPlace.spriteName = "";
                        break;

                    default:
                        iconPlace.spriteName = "";
                        break;
                }

                if (iconMode != null)
                {
                    iconMode.spriteName = AdviserInfo.Mode;
                }
            }
        }
    }

    void Windows()
    {
        foreach (AdviserItem i in MainGame.AdviserHave)
        {
            if (AdviserInfo.NameSprite == i.NameSprite)
            {
                Duplicate.SetActive(true);

                // A GetLevel equal to the one stored by Last means no level-up happened: after 0.2
                // s the bar tweens over 1 s to Level / _SubLevel, e.g. 3 / 10 gives 0.3.
                if (getlevel == i.GetLevel)
                {
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        Level.text = i.Level + " / " + i._SubLevel;

                        // Casting before dividing avoids integer division; a _SubLevel of 0 gives
                        // an infinite or NaN float rather than an exception.
                        float _sliderValue = (float)i.Level / i._SubLevel;
                        DOTween.To(() => Slider.value, x => Slider.value = x, _sliderValue, 1f).OnComplete(() =>
                        {
                            Labal.text = "Level " + i.GetLevel;

                        });
                    });
                }

                else
                {

                    // A level-up first fills the bar to 1 with the old numbers, then resets it to
                    // 0 and tweens to the new ratio before the level label changes.
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        Level.text = level + " / " + sublevel;

                        float _sliderValue = 1f;
                        DOTween.To(() => Slider.value, x => Slider.value = x, _sliderValue, 1f).OnComplete(() =>
                        {
                            Level.text = i.Level + " / " + i._SubLevel;
                            Slider.value = 0;
                            _sliderValue = (float)i.Level / i._SubLevel;
                            DOTween.To(() => Slider.value, x => Slider.value = x, _sliderValue, 1f).OnComplete(() =>
                            {
                                Labal.text = "Level " + i.GetLevel;

                            });

                        });
                    });
                }
            }
        }
    }

    void Last(int _level , int _Sublevel, int _GetLevel)
    {
       // This uses the same float ratio as Windows, e.g. level 7 of 10 sets the bar to 0.7; the
       // three values are kept for the next Windows call.
       float   _sliderValue = (float)_level / _Sublevel;
        level = _level;
        sublevel = _Sublevel;
        getlevel = _GetLevel;

        if (Slider != null)
        {
            Slider.value = _sliderValue;
        }
        Labal.text = "Level " + _GetLevel;
    }
}

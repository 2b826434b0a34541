/*
 * Drives one selectable adviser entry. It shows the entry's sprite and level label, and greys the
 * entry out when its sprite name matches any AdviserInsert slot. check runs on every enable and
 * whenever Adviser raises insertAdviser. chose hands this entry to Adviser.Change and refreshes
 * every ShopNew, or shakes the entry if it is already in use.
 */
using DG.Tweening;

using UnityEngine;

public class AdviserItem : MonoBehaviour
{
    public int Speed;
    public int cost;
    public int tap;
    public int cash;
    public int Bizbot;
    public int Place;
    public int Star;
    public int Level;
    public int _SubLevel;
    public int GetLevel;
    public string Mode;
    public string NameSprite;
    public string Info;
    public bool Useing;
    public bool Complate;
    private Adviser Adviser;
    private GameObject GOlevel;
    private UILabel _Labal;
    private UISprite _SPLabel;
    // Use this for initialization
    void Start()
    {
        Adviser = GameObject.FindObjectOfType<Adviser>();
        // On the first activation OnEnable runs before Start and applies the serialized NameSprite
        // to the child sprite, so this read normally returns that same value.
        NameSprite = this.transform.Find("UISprite").GetComponent<UISprite>().spriteName;
        if (!_Labal)
        {
            _Labal = this.transform.Find("Level").GetComponent<UILabel>();
        }
        if (!_SPLabel)
        {
            _SPLabel = this.transform.Find("UISprite").GetComponent<UISprite>();
        }
        if (Adviser)
        {
            Adviser.insertAdviser += check;
        }
    }
    private void OnEnable()
    {
        if (!Adviser)
        {
            Adviser = GameObject.FindObjectOfType<Adviser>();
        }
        if (!GOlevel)
        {
            GOlevel = this.transform.Find("LevelFade").gameObject;
        }
        if (!_Labal)
        {
            _Labal = this.transform.Find("Level").GetComponent<UILabel>();
        }
        if (!_SPLabel)
        {
            _SPLabel = this.transform.Find("UISprite").GetComponent<UISprite>();
        }
        _SPLabel.spriteName = NameSprite;
        // The branch below overrides this: only Level > 1 leaves LevelFade visible. For example,
        // Level 1 and GetLevel 3 first activate it, then the else branch hides it and clears the
        // label.
        GOlevel.SetActive(GetLevel >= 1 || Level > 0);
        if (Level > 1)
        {
            _Labal.text = "Level " + GetLevel.ToString();
            if (!GOlevel.activeSelf)
            {
                GOlevel.SetActive(true);
            }
        }
        else
        {
            _Labal.text = string.Empty;
            if (GOlevel.activeSelf)
            {
                GOlevel.SetActive(false);
            }
        }

        // Reading AdviserInsert.PlaceInsert requires AdviserInsert.Start to have run already.
        check();
    }
    private void check()
    {
        Useing = false;
        for (int i = 0; i < AdviserInsert.PlaceInsert.Length; i++)
        {
            // An unfilled slot has a null NameSprite, so an entry whose NameSprite is also null
            // counts as in use.
            if (AdviserInsert.PlaceInsert[i].NameSprite == NameSprite)
            {
                Useing = true;
            }
        }
        if (Useing)
        {
            _SPLabel.color = Color.gray;
        }
        else
        {
            _SPLabel.color = Color.white;
        }
    }
    public void chose(GameObject _e)
    {
        if (!Useing)
        {
            if (Adviser)
            {
                // Adviser.Change receives this entry before NameSprite is updated from the clicked
                // object below.
                Adviser.Change(this.GetComponent<AdviserItem>());
            }
            NameSprite = _e.GetComponent<UISprite>().spriteName;
            foreach (ShopNew item in MainGame.AllShopNew)
            {
                item.ChangeAdviser();
            }
        }
        else
        {
            // A 0.1 second shake with strength 3 signals that an adviser already in use cannot be
            // chosen.
            this.transform.DOShakePosition(0.1f, 3);
        }
    }
}

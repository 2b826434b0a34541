/*
 * Picks and reveals a random adviser as the spin result. OnEnable parks the object at local x
 * -8555 and resets its scale. It then sorts the AdviserItem children of MainAllAdviser into star3
 * (Star 3 and up) and star1 (Star 3 and below). The coroutine Scaled draws from star1 while
 * SpinLine._reSpin is 2 or less and from star3 otherwise, then copies the pick into AdviserInfo
 * and pulses the icon. The reveal comes either when the pulse ends or when Adv runs on a click. It
 * swaps the sprite, plays the sound, moves the icon and calls choseSpin(true), which must be
 * assigned first.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using DG.Tweening;

public class ChoseSpine : MonoBehaviour
{

    public GameObject MainAllAdviser;
    UISprite image;
    UIButton btnimage;
    public AdviserItem[] Advisers;
    List<AdviserItem> star3;
    List<AdviserItem> star1;
    public AdviserInfo AdviserInfo;

    private bool click = false;
    public delegate void ChoseSpin(bool t);
    private int NumberAdviser;
    public ChoseSpin choseSpin;

    private Sequence mySequence;
    
    public void PrintNum()
    {
        Debug.Log("asdsad");
        

    }




	void Start ()
    {
        image = GetComponent<UISprite>();
        btnimage = GetComponent<UIButton>();
        btnimage.isEnabled = false;
        Advisers = MainAllAdviser.GetComponentsInChildren<AdviserItem>();
        AdviserInfo = GetComponent<AdviserInfo>();
       
	}

    public void OnEnable()
    {
        // Zero-duration tweens park the icon off to the side and reset its scale before each spin.
        transform.DOLocalMove(new Vector3(-8555, 0, 0), 0f);
        transform.DOScale(1, 0);
        btnimage = GetComponent<UIButton>();
        Advisers = MainAllAdviser.GetComponentsInChildren<AdviserItem>();
        if(star3==null){ star3 = new List<AdviserItem>(); }else{ star3.Clear(); }
        if (star1 == null) { star1 = new List<AdviserItem>(); } else { star1.Clear(); }
        if (!AdviserInfo)
        {
            AdviserInfo = GetComponent<AdviserInfo>();
        }
        foreach (AdviserItem i in Advisers)
        {
            // A three-star adviser lands in both lists.
            if (i.Star >= 3)
            {
                star3.Add(i);
            }
            if (i.Star <= 3)
            {
                star1.Add(i);
            }
        }
        btnimage.isEnabled = false;
    }

    public IEnumerator Scaled()
    {


        if (SpinLine._reSpin <= 2)
        {
            // Range with ints excludes the top value, so any result is a valid index; an empty
            // list yields 0 and the indexing throws.
            NumberAdviser = UnityEngine.Random.Range(0, star1.Count);
            // Rerolls one frame apart while the pick is Complate; if every entry is Complate, the
            // loop keeps going.
            while(star1[NumberAdviser].Complate){NumberAdviser = UnityEngine.Random.Range(0, star1.Count); yield return NumberAdviser; Debug.Log("NumberAdviser star1:" + NumberAdviser); }
            AdviserInfo.SetAll(star1[NumberAdviser].Star, star1[NumberAdviser].Level, star1[NumberAdviser]._SubLevel, star1[NumberAdviser].GetLevel, star1[NumberAdviser].Speed, star1[NumberAdviser].cost, star1[NumberAdviser].tap, star1[NumberAdviser].cash, 
                star1[NumberAdviser].Bizbot, star1[NumberAdviser].Place, star1[NumberAdviser].Mode ,star1[NumberAdviser].NameSprite , star1[NumberAdviser].Info);
            Debug.Log("NumberAdviser star1 :" + NumberAdviser);

        }
        else
        {
           NumberAdviser= UnityEngine.Random.Range(0, star3.Count);
           while (star3[NumberAdviser].Complate) { NumberAdviser = UnityEngine.Random.Range(0, star3.Count); yield return NumberAdviser; Debug.Log("NumberAdviser star3:" + NumberAdviser);  }
            Debug.Log("NumberAdviser star3 :" + NumberAdviser + star3[NumberAdviser].Star);
            AdviserInfo.SetAll(star3[NumberAdviser].Star, star3[NumberAdviser].Level, star3[NumberAdviser]._SubLevel, star3[NumberAdviser].GetLevel, star3[NumberAdviser].Speed, star3[NumberAdviser].cost, star3[NumberAdviser].tap, star3[NumberAdviser].cash,
                 star3[NumberAdviser].Bizbot, star3[NumberAdviser].Place, star3[NumberAdviser].Mode, star3[NumberAdviser].NameSprite, star3[NumberAdviser].Info);
        }
         mySequence = DOTween.Sequence();
        windowsAdviserInfo.AdviserInfo = AdviserInfo;
        // The button stays disabled from OnEnable until this point, so Adv cannot run before
        // mySequence exists.
        btnimage.isEnabled = true;
        click = false;
        // Ten yoyo loops of 0.5 s last 5 s and end back at the starting scale; OnComplete fires
        // after the last loop.
        mySequence.Append(transform.DOScale(1.5f, 0.5f).SetEase(Ease.Linear).SetLoops(10, LoopType.Yoyo).OnComplete
            (
             () =>
           {
               // Adv sets click and kills the sequence, so the reveal never runs twice.
               if (!click)
               {
                   image.spriteName = AdviserInfo.NameSprite;
                   btnimage.normalSprite = AdviserInfo.NameSprite;
                   GetComponent<AudioSource>().Play();
                   transform.DOLocalMove(new Vector3(-8500, 163, 0), 1f);
                   transform.DOScale(1.5f, 0.5f);
                   choseSpin(true);
               }

           }
            )

          );
    }

    public void Adv()
    {
        click = true;
        image.spriteName = AdviserInfo.NameSprite;
        btnimage.normalSprite = AdviserInfo.NameSprite;
        mySequence.Kill();
        GetComponent<AudioSource>().Play();
        transform.DOLocalMove(new Vector3(-8500, 163, 0), 1f);
        transform.DOScale(1.5f, 0.5f);
        choseSpin(true);



    }


}

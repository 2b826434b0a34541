/*
 * Shows a randomly chosen name from the icon array on this object's UISprite and grows the sprite
 * from zero scale each time Spine runs. If a UIButton is present, the same name becomes its normal
 * sprite. Start and Restart hide the sprite by scaling it to zero.
 */
using UnityEngine;
using DG.Tweening;

public class RandomSpine : MonoBehaviour
{
    private UISprite image;
    private UIButton btnIcon;
    public string[] icon;
    public int Level = 1;

    void Start ()
    {
        image =  GetComponent<UISprite>();
        btnIcon = GetComponent<UIButton>();
        // A duration of 0 sets the scale to zero at once, so the icon stays hidden until Spine is
        // called.
        image.gameObject.transform.DOScale(0,0);
    }

    public void Spine()
    {
        if (!image)
        {
            image = GetComponent<UISprite>();

        }

        if (image)
        {
            // Snapping to zero first makes the 0.15-second grow-in restart even if an earlier one
            // is still running.
            image.gameObject.transform.DOScale(0, 0);
            image.gameObject.transform.DOScale(1, 0.15f);

        }


        int n;

        // Every branch picks the same uniform index. Integer Random.Range excludes its upper
        // bound, so 4 icons give n from 0 to 3; an empty array gives 0, and icon[0] then throws.
        switch (Level)
        {
            case 1:
                n = Random.Range(0, icon.Length);
                break;
            case 2:
                n = Random.Range(0, icon.Length);
                break;
            case 3:
                n = Random.Range(0, icon.Length);
                break;
            default:
                n = Random.Range(0, icon.Length);
                break;



        }

        image.spriteName = icon[n];
        if (btnIcon)
        {
            btnIcon.normalSprite = icon[n];
        }
    }

    public void Restart()
    {
        image = GetComponent<UISprite>();

        btnIcon = GetComponent<UIButton>();

        image.gameObject.transform.DOScale(0, 0);

    }


}

/*
 * A purchase marker for location Place that follows a world point on screen. Each frame, Update
 * repositions the marker and its Abr child and sets the button to Normal or Disabled by comparing
 * MainGame.Monay with Price. It also shows Abr while the previous place is unowned. Buy deducts
 * the price through MainGame.UseMonay, marks the place owned and hides the marker; once bought,
 * the marker deactivates itself on any later enable.
 */
using UnityEngine;
using DG.Tweening;
public class Buyplace : MonoBehaviour
{
    public int Place;
    private Vector3 Screenposation;
    public Transform position;
    public Transform positionAbr;
    public Camera CameraMain;
    public Camera camera;
    public string price= "10";
    private ScottGarland.BigInteger Price = new ScottGarland.BigInteger(0);
    private UILabel Label;
    private UIButton btn;

    private bool shake;
    private GameObject abr;


    void Start()
    {
        Price = new ScottGarland.BigInteger(price);
        Label = transform.Find("Label").GetComponent<UILabel>();
        abr = transform.Find("Abr").gameObject;
        btn = GetComponent<UIButton>();
        Label.text = "$ " + Price.ToShow(false);

    }
    void Update()
    {
        if (!Label)
        {
            Label = transform.Find("Label").GetComponent<UILabel>();
        }
        if (!btn)
        {
            btn = GetComponent<UIButton>();
        }
        if (!abr)
        {
            abr = transform.Find("Abr").gameObject;
        }
        // Deactivating stops later Update calls, but the rest of this frame still runs.
        if (MainGame.place[Place])
        {
            gameObject.SetActive(false);
        }

        Display(position.position, gameObject);
        if (abr)
        {
            Display(positionAbr.position, abr);
        }

        if (btn && !MainGame.place[Place])
        {

            if (MainGame.Monay >= Price)
            {
                btn.state = UIButtonColor.State.Normal;
            }
            else
            {
                btn.state = UIButtonColor.State.Disabled;
            }




        }

        // This runs only for Place 2 and up; for example, Place 3 shows Abr while place[2] is
        // false. Place 1 leaves Abr as it is.
        if ((Place - 2) >= 0)
        {
            if (MainGame.place[Place - 1])
            {
                if (abr.activeSelf)
                {
                    abr.SetActive(false);
                }
            }
            else
            {
                if (!abr.activeSelf)
                {
                    abr.SetActive(true);
                }
            }
        }



    }

    public void Buy()
    {
        if (MainGame.Monay >= Price)
        {
            MainGame.UseMonay(Price);
            MainGame.place[Place] = true;
            gameObject.SetActive(false);
        }
        else if(!shake)
        {
            // The flag blocks stacked shakes until the 0.1 second tween completes.
            shake = true;
            transform.DOShakePosition(0.1f, 5f, 10, 90, false, true).OnComplete(() => { shake = false; });

        }

    }

    public void Display(Vector3 pos, GameObject _gameobject)
    {

        // The screen point keeps its depth from CameraMain as z, which camera reuses as the
        // distance when mapping back.
        Screenposation = CameraMain.WorldToScreenPoint(pos);
        _gameobject.transform.position = camera.ScreenToWorldPoint(Screenposation);
    }




}

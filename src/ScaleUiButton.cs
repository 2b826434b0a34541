/*
 * Toggles this object's scale between 0 and 1 over 0.3 s when UIBaseScale is called. While
 * Adviser.Adviserchange is set, it keeps shrinking the object and the toggle does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleUiButton : MonoBehaviour
{

    // Use this for initialization
    void Start ()
	{

	}

	
	// Update is called once per frame
	void Update ()
	{
	    if (Adviser.Adviserchange)
	    {
	        // Starts a new 0.1-second shrink tween on every frame that the flag stays true.
	        transform.DOScale( 0, .1f);
	    }

    }
    private void OnEnable()
    {
        transform.DOScale(0, 0);
    }

    public void UIBaseScale()

    {
        if (!Adviser.Adviserchange)
        {
            // Scale above 0.9 counts as open, so a click near the end of a grow-in shrinks the
            // object instead.
            if (transform.localScale.x > 0.9)
            {
                transform.DOScale(0, .3f);

            }
            else
            {
                transform.DOScale(1, .3f);
            }
        }
    }
}

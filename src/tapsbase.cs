/*
 * Each frame writes the current tap level into the label as "Taps NX" and pins the label over
 * GBase by projecting GBase through CameraMain to the screen and back into world space through
 * camera.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class tapsbase : MonoBehaviour
{
	public Camera camera;
	public Camera CameraMain;
	public GameObject GBase;
	UILabel label;
	// Use this for initialization
	void Start()
	{
        label = GetComponent<UILabel>();
	}

	// Update is called once per frame
	void Update()
	{
        if (label == false)
            label = GetComponent<UILabel>();

        label.text = "Taps " + TapsAction.TapLevel + "X";
        Display(GBase.transform.position);
	}


	public void Display(Vector3 pos)
	{
		gameObject.SetActive(true);
		Vector2 s = CameraMain.WorldToScreenPoint(pos);
		gameObject.transform.position = camera.ScreenToWorldPoint(s);
	}

}

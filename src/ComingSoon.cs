/*
 * Every frame, places this object at the screen spot where position appears through CameraMain,
 * converted back into world space by camera.
 */
using UnityEngine;

public class ComingSoon : MonoBehaviour {

    public Camera camera;
    public Camera CameraMain;
    private Vector3 Screenposation;
    public Transform position;

    void Update()
    {
        Display(position.position);
    }

    public void Display(Vector3 pos)
    {

        Screenposation = CameraMain.WorldToScreenPoint(pos);
        gameObject.transform.position = camera.ScreenToWorldPoint(Screenposation);
    }
}

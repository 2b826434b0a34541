/*
 * Moves this object to the world point under the UI object's screen position, shifted 13 along X
 * with Y at 1, on start and each time it is enabled.
 */
using UnityEngine;

public class UiPosition : MonoBehaviour
{
    public Camera CameraMain;
    public GameObject UI;

    // Use this for initialization
    void Start()
    {
        Display(UI.transform.position);
    }

    void OnEnable()
    {
        Display(UI.transform.position);
    }

    public void Display(Vector3 pos)
    {
        Vector3 pos3d = CameraMain.ScreenToWorldPoint(pos);
        gameObject.transform.position = new Vector3(pos3d.x + 13, 1, pos3d.z);

    }
}

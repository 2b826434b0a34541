using DG.Tweening;




using UnityEngine;
using UnityEngine.UI;
public class AdviserUiBuy : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Open and Closed keep Adviser.AdviserOpen and MainUI's window state in step with visibility.
    /// </summary>
    public void Closed()
    {
        this.gameObject.SetActive(false);
        Adviser.AdviserOpen = false;
        MainUI.CloseWindow();
    }
    public void Open()
    {
        this.gameObject.SetActive(true);
        Adviser.AdviserOpen = true;
        MainUI.OpenWindow();
    }
}

/*
 * Shows or hides the child panel named "Achievments"; Open and Closed also set the shared static
 * Adviser.AdviserOpen flag and tell MainUI that a window opened or closed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Achievments : MonoBehaviour
{
    private GameObject _AchievmentsMeno;
    // Start is called before the first frame update
    private void Start()
    {
        // Start must run before Open or Closed can use this reference.
        _AchievmentsMeno = transform.Find( "Achievments" ).gameObject;
    }
    public void Closed()
    {
        _AchievmentsMeno.SetActive( false );
        Adviser.AdviserOpen = false;
        MainUI.CloseWindow();
    }
   public void Open()
    {
        _AchievmentsMeno.SetActive( true );
        Adviser.AdviserOpen = true;
        MainUI.OpenWindow();
    }
}

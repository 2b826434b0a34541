/*
 * Shows or hides this menu object, setting the adviser flag and toggling the scene cameras through
 * MainUI.
 */
using UnityEngine;

public class MainMeno : MonoBehaviour {
	public void Closed() {
		gameObject.SetActive (false);
		Adviser.AdviserOpen = false;
		MainUI.CloseWindow ();
	}

	public void Open() {
		gameObject.SetActive(true);
		Adviser.AdviserOpen = true;
		MainUI.OpenWindow ();
	}


}

using UnityEngine;
using DG.Tweening;

/// <summary>
/// Has no behaviour yet; both methods are empty.
/// </summary>
public class WindowsAction : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

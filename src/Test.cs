/*
 * Releasing a press on this object clears the shake flag of the Shop set in Base.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	public Shop Base;

	void OnPress (bool IsPressed)
	{
		if (!IsPressed) {
			Base.shake = false;
		}
	}

}

using UnityEngine;

public class UnSelectBase : MonoBehaviour {


	/// <summary>
	/// Sets this object's ShopNew as the selected base when the tap began on an object, and clears
	/// the selection otherwise.
	/// </summary>
	public void OnTap(TapGesture gesture)
    {
        GameObject pickObj = null;

        if (gesture != null)
        {
            pickObj = gesture.StartSelection; /* You can also use 'gesture.Selection' to return the object in current point of gesture */
        }

		if (pickObj) {
			SelectBase._base = this.GetComponent<ShopNew> ();
		} else {
			SelectBase._base = null;
		}
    } 

}

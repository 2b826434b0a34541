using UnityEngine;

/// <summary>
/// Since there aren't any pickers available in this example project, this script is attached to the "Equip" button.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment ie = GetComponent<InvEquipment>();
			// Adds an InvEquipment when the object has none, so the items below always have a
			// target.
			if (ie == null) ie = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int b = 0, bmax = itemIDs.Length; b < bmax; ++b)
			{
				int id = itemIDs[b];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem myItem = new InvGameItem(id, bi);
					// The integer Random.Range excludes its upper bound, so quality ranges over 0
					// to 11.
					myItem.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					myItem.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					ie.Equip(myItem);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// This script is only used once, so it gets removed
		Destroy(this);
	}
}

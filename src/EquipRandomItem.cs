using UnityEngine;

/// <summary>
/// This script is attached to the "Random" button.
/// OnClick() equips a random item in the matching equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database list is used, so InvDatabase.list must hold at least one entry.
		var itemList = InvDatabase.list[0].items;
		if (itemList.Count == 0) return;
		
		int maxQuality = 12;

		int randomIndex = Random.Range(0, itemList.Count);
		InvBaseItem baseItem = itemList[randomIndex];

		// The index within list[0] is passed as the item's id.
		InvGameItem item = new InvGameItem(randomIndex, baseItem);
		// The integer Random.Range excludes its upper bound, so quality ranges over 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		equipment.Equip(item); // Automatically determines the slot for its type of item
	}
}

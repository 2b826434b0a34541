// Stand-in for NGUI's inventory example classes, written from the callers in src/: InvDatabase,
// InvBaseItem, InvGameItem, InvEquipment and UIItemSlot.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Poor, Worn, Common, Sturdy, Fine, Good, Superior, Rare, Epic, Legendary, Mythic }
	public Quality quality = Quality.Common;
	public int itemLevel = 1;
	public readonly InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem baseItem) { this.baseItem = baseItem; }
	public string name { get { return baseItem == null ? null : quality + " " + baseItem.name; } }
}

/// <summary>Every enabled database is in list; FindByID looks through all of them.</summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>One item a slot kind.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in slot and returns what was there; an item of another kind is handed back.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;
		InvGameItem previous = GetItem(slot);
		if (item == null) items.Remove(slot); else items[slot] = item;
		return previous;
	}

	public bool Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None) return false;
		Replace(item.baseItem.slot, item);
		return true;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return items.TryGetValue(slot, out item) ? item : null;
	}
}

/// <summary>Shows the name of the item it watches; a click swaps that item with the one held.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	public static InvGameItem held;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void Update()
	{
		InvGameItem item = observedItem;
		if (label) label.text = item == null ? "" : item.name;
	}

	void OnClick() { held = Replace(held); }
}

/*
 * With seed 11 fixed, the random item levels repeat from run to run. The test checks that the
 * Equipment component holds items by slot and that the slot labels show their names. It also
 * checks that Random adds items, and that clicking a slot takes its item out while a second click
 * puts the same one back.
 */
using Xunit;

public class InventoryJobTests
{
	const string Slots = "UI/Inventory/Slots/";

	[Fact]
	public void ListedItemsStandInTheirSlotsRandomAddsMoreAndASlotClickCarriesItsItem()
	{
		Play.Load(11);
		InvEquipment equipment = Play.Get<InvEquipment>("UI/Inventory/Equipment");
		InvGameItem sword = equipment.GetItem(InvBaseItem.Slot.Weapon), armor = equipment.GetItem(InvBaseItem.Slot.Body);
		Assert.Equal("Sword", sword.baseItem.name);
		Assert.InRange(sword.itemLevel, 1, 10);
		Assert.InRange(armor.itemLevel, 10, 20);
		Assert.Equal(sword.name, Play.Text(Slots + "Weapon/Label"));
		Assert.Equal("", Play.Text(Slots + "Head/Label"));
		// The Equipment object is expected to carry no EquipItems component.
		Assert.Null(Play.Get<EquipItems>("UI/Inventory/Equipment"));

		for (int i = 0; i < 6; i++)
		{
			Play.Do("click UI/Inventory/Random");
			InvGameItem shield = equipment.GetItem(InvBaseItem.Slot.Shield);
			// Levels depend on the random draw, so only their range is checked, and a click may
			// add no shield.
			if (shield != null) Assert.InRange(shield.itemLevel, 5, 15);
		}
		Assert.NotNull(equipment.GetItem(InvBaseItem.Slot.Head) ?? equipment.GetItem(InvBaseItem.Slot.Shield));

		InvGameItem body = equipment.GetItem(InvBaseItem.Slot.Body);
		Play.Do("click " + Slots + "Body");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Body));
		Assert.Equal("", Play.Text(Slots + "Body/Label"));
		Play.Do("click " + Slots + "Body");
		// Assert.Same proves that the very instance taken out comes back, not an equal copy.
		Assert.Same(body, equipment.GetItem(InvBaseItem.Slot.Body));
		Assert.Equal(body.name, Play.Text(Slots + "Body/Label"));
		Play.NoScriptThrew();
	}
}

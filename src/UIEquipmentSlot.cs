using UnityEngine;

/// <summary>
/// Similar to UIItemSlot, but specifically to be used to represent equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Return the item this slot is supposed to be observing.
	/// </summary>

	override protected InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// When the mouse is released over this slot, it should replace the equipment's item with the item from the cursor.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no equipment assigned, the item is handed back unchanged, so nothing is swapped.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}

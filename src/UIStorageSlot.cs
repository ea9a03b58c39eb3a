using UnityEngine;

/// <summary>
/// Similar to UIItemSlot, but specifically to be used to represent item storage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage, 0 by default.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// Return the item this slot is supposed to be observing.
	/// </summary>

    override protected InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// When the mouse is released over this slot, it should replace the equipment's item with the item from the cursor.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no storage assigned, the item is handed back unchanged, so nothing is swapped.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}

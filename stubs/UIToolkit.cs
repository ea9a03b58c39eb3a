// Small working replacement of the UI toolkit's classes that the scripts use, written from their callers:
// labels, sliders, item slots, items, the item database, equipment and storage.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = ""; }

/// <summary>Its value runs from 0 to 1.</summary>
public class UISlider : MonoBehaviour { public float sliderValue = 1; }

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Helmet }
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 1;
	/// <summary>The model shown on the attachment points of the item's slot.</summary>
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Poor, Plain, Common, Fine, Good, Strong, Rare, Superb, Heroic, Mythic, Ancient, Divine }
	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;
	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
	public string name { get { return baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The databases in the scene.</summary>
	public static List<InvDatabase> list { get { return new List<InvDatabase>(FindObjectsOfType<InvDatabase>()); } }

	/// <summary>An item's ID is its index in the first database's items.</summary>
	public static InvBaseItem FindByID(int id)
	{
		List<InvDatabase> all = list;
		return all.Count > 0 && id >= 0 && id < all[0].items.Count ? all[0].items[id] : null;
	}
}

/// <summary>One item a slot; the equipped item's model sits on the attachment points of its slot below this object.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public void Equip(InvGameItem item) { Replace(item.baseItem.slot, item); }

	/// <summary>Returns the slot's former item; an item of another slot is handed back unchanged.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { InvGameItem item; mItems.TryGetValue(slot, out item); return item; }
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	InvGameItem[] mItems;
	InvGameItem[] items { get { return mItems ?? (mItems = new InvGameItem[maxItemCount]); } }

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < items.Length ? items[slot] : null; }

	/// <summary>Returns the slot's former item; outside the slots the item is handed back unchanged.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= items.Length) return item;
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}

/// <summary>Shows the observed item's name on its label; a click swaps the item held on the cursor with the slot's.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	public static InvGameItem draggedItem;

	abstract protected InvGameItem observedItem { get; }
	abstract protected InvGameItem Replace(InvGameItem item);

	protected void Update() { if (label != null) label.text = observedItem != null ? observedItem.name : ""; }

	protected void OnClick() { draggedItem = Replace(draggedItem); }
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

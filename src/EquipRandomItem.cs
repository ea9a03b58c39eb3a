using UnityEngine;

/// <summary>
/// A simple example of how you can add a random item to an inventory.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Picks only from the first database in InvDatabase.list and stops if it has no items.
		var availableItems = InvDatabase.list[0].items;
		if(availableItems.Count == 0) return;

        int randomQualityMax = 12;
        int itemId = Random.Range(0, availableItems.Count);
        var item = availableItems[itemId];
        // The list index, from 0 to Count-1, is used as the item ID.
        var newItem = new InvGameItem(itemId, item);
        newItem.quality = (InvGameItem.Quality)Random.Range(0, randomQualityMax);
        newItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
        equipment.Equip(newItem);
	}
}

using UnityEngine;

/// <summary>
/// Attaching this script to a game object will make sure that when the scene starts up, all of the
/// specified items are added to this object's InvEquipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;
	
	void Start()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			// Random.Range with int arguments excludes the upper bound, so quality is 0 to 11.
			int randomQualityMax = 12;
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem template = InvDatabase.FindByID(itemID);
				
				if (template != null)
				{
					InvGameItem item = new InvGameItem(itemID, template);
					item.quality = (InvGameItem.Quality)Random.Range(0, randomQualityMax);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Removes only this component, so equipping happens once. This also runs when the list is
		// empty.
		Destroy(this);
	}
}

/*
 * Tests that load scene 1, the inventory example, and check the text printed for the equipment
 * slots, the storage slots, the cursor and the attachment points. Several tests shrink the item
 * database so that the random equip can pick only one item.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InventoryJobs : HostTest
{
	/// <summary>
	/// draggedItem is static. It is cleared here so that an item held at the end of one test does
	/// not carry over into the next.
	/// </summary>
	public InventoryJobs() { UIItemSlot.draggedItem = null; }

	/// <summary>
	/// This is the first database's live item list, so removing entries changes what later random
	/// picks can return.
	/// </summary>
	static List<InvBaseItem> Items { get { return InvDatabase.list[0].items; } }

	[Fact]
	public void EquipItemsEquipsTheListedIds()
	{
		string printed = Play("load 1");
		// ID 9 cannot be resolved, so a warning is printed, but the resolvable IDs are still
		// equipped.
		Assert.Contains("warning: Can't resolve the item ID of 9", printed);
		Assert.Contains("WeaponSlot: Sword\nShieldSlot: Buckler\nHelmetSlot: \n", printed);
		InvGameItem sword = Find<InvEquipment>("Hero").GetItem(InvBaseItem.Slot.Weapon);
		Assert.InRange(sword.itemLevel, 1, 5);
		Assert.InRange((int)sword.quality, 0, 11);
		// The EquipItems component is gone after it has run.
		Assert.Null(Find<EquipItems>("Hero"));
	}

	[Fact]
	public void ClickEquipsARandomItem()
	{
		Play("load 1");
		// Once the first three entries are gone, the random pick yields a helmet.
		Items.RemoveRange(0, 3);
		Assert.Contains("HelmetSlot: Helm\n", Play("click RandomItem"));
	}

	[Fact]
	public void EquipmentSlotSwapsWithTheCursor()
	{
		// Clicking a filled slot with an empty cursor moves the item onto the cursor.
		Assert.Contains("WeaponSlot: \n", Play("load 1", "click WeaponSlot"));
		Assert.Contains("WeaponSlot: Sword\n", Play("click WeaponSlot"));
	}

	[Fact]
	public void StorageSlotSwapsWithTheCursor()
	{
		Play("load 1", "click WeaponSlot");
		// The sword on the cursor drops into the empty Storage1, leaving the cursor empty.
		Assert.Contains("Storage1: Sword\nStorage2: \ncursor: \n", Play("click Storage1"));
		Assert.Contains("Storage1: \nStorage2: \ncursor: Sword\n", Play("click Storage1"));
	}

	[Fact]
	public void AttachmentPointsFollowTheEquipment()
	{
		Assert.Contains("WeaponPoint holds Sword model\nShieldPoint holds Buckler model\nHelmetPoint holds \n", Play("load 1"));
		// Only the axe is left, so the random equip must choose it.
		Items.RemoveAll(i => i.name != "Axe");
		Assert.Contains("WeaponPoint holds Axe model\n", Play("click RandomItem"));
		Assert.Contains("WeaponPoint holds \n", Play("click WeaponSlot"));
	}

	[Fact]
	public void ViewportFollowsItsCorners()
	{
		Assert.Contains("Viewport rect (0.20, 0.25, 0.60, 0.50) size 0.50", Play("load 1"));
		GameObject.Find("TopLeft").transform.position = new Vector3(-5, 5, 0);
		// The tap only advances a frame, which lets the viewport recompute from its moved corner.
		// The height and size go from 0.50 to 0.75.
		Assert.Contains("Viewport rect (0.20, 0.25, 0.60, 0.75) size 0.75", Play("tap"));
	}

	[Fact]
	public void ItemsGoOnlyIntoTheirSlotAndSwapsHandBack()
	{
		// The Buckler taken from the shield slot does not fit the weapon slot, so the sword stays
		// and the Buckler stays on the cursor.
		Assert.Contains("WeaponSlot: Sword\nShieldSlot: \n", Play("load 1", "click ShieldSlot", "click WeaponSlot"));
		Assert.Equal("Buckler", UIItemSlot.draggedItem.name);
		UIItemSlot.draggedItem = new InvGameItem(1, Items[1]);
		// A weapon does fit: the axe goes in and the sword comes back onto the cursor.
		Assert.Contains("WeaponSlot: Axe\nShieldSlot: \nHelmetSlot: \nStorage0: \nStorage1: \nStorage2: \ncursor: Sword\n", Play("click WeaponSlot"));
	}
}

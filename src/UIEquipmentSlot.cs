using UnityEngine;

/// <summary>
/// Behavior accepting item drops used to equip items. Dragging an item out of this slot un-equips it.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	override protected InvGameItem observedItem
	{
		get
		{
			// Null when no equipment is bound.
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no equipment bound, the incoming item is returned unchanged and nothing is swapped.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}

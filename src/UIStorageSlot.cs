using UnityEngine;

/// <summary>
/// Storage slot is able to affect a storage container it's bound to.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the bound storage.
	/// </summary>
	public int slot = 0;

	override protected InvGameItem observedItem
	{
		get
		{
			return (storage != null) ? storage.GetItem(slot) : null;
		}
	}

	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no storage bound, the incoming item comes back as is and no swap happens.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}

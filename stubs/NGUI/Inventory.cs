// Stand-in for NGUI's inventory example classes: item databases, items, equipment, storage and slots.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head, Hands, Feet, Trinket }

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1, maxItemLevel = 50;
	/// Put on the attachment point of the item's slot when equipped.
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Poor, Common, Fine, Good, Great, Superior, Rare, Exotic, Epic, Legendary, Mythic }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi) { this.id = id; baseItem = bi; }
	public override string ToString() { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; }
}

/// A database of items; every live one is in list.
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id16 == id) return item;
		return null;
	}
}

/// What an object wears, one item a slot.
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	/// Puts the item in its slot and hands back the one that was there.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem prev = GetItem(slot);
		items[slot] = item;
		Debug.Log("Equipped " + slot + ": " + (item == null ? "nothing" : item.ToString()));
		// The attachment points are the game's own scripts: those with an Attach method and this slot.
		foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>())
		{
			FieldInfo f = mb.GetType().GetField("slot");
			MethodInfo attach = mb.GetType().GetMethod("Attach");
			if (f != null && attach != null && slot.Equals(f.GetValue(mb)))
				attach.Invoke(mb, new object[] { item == null ? null : item.baseItem.attachment });
		}
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return items.TryGetValue(slot, out item) ? item : null;
	}
}

/// A container of items by index.
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot < items.Count ? items[slot] : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot >= maxItemCount) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}

/// A clickable slot: a click picks up its item, or swaps the held one in.
public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem held;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (held != null) held = Replace(held);
		else if (observedItem != null) held = Replace(null);
	}
}

using UnityEngine;

/// <summary>
/// Example script showing how random items can be equipped. Attach to a button.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Make sure that the item database has at least something in it
		var items = InvDatabase.list[0].items;
		// Only the first database is sampled. If it is empty, the click does nothing.
		if (items.Count == 0) return;

		int breakdown = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];

		// The item's position in that list is used as its ID.
		InvGameItem item = new InvGameItem(index, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, breakdown);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}

/*
 * On start, equips each listed item ID that the database resolves onto this object's InvEquipment,
 * adding that component if absent, then removes this script so it runs once.
 */
using UnityEngine;

/// <summary>
/// Example script showing how items with specified IDs can be automatically equipped.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();

			if (eq == null)
				eq = gameObject.AddComponent<InvEquipment>();

			int breakdown = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					// Random.Range with int arguments excludes the max, so quality is one of 0 to
					// 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, breakdown);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}

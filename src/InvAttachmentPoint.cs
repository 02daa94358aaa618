/*
 * Keeps one instance of a prefab as a child of this attachment point; Attach replaces it when
 * given a different prefab and returns the current child.
 */
using UnityEngine;

/// <summary>
/// This script should be attached to all attachment points.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	GameObject mPrefab;
	GameObject mChild;

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again changes nothing and returns the existing child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform trans = transform;
				mChild = Instantiate(mPrefab, trans.position, trans.rotation) as GameObject;
				Transform t = mChild.transform;
				t.parent = trans;
				// Resetting the local transform snaps the child exactly onto the point.
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}

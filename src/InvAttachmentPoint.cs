using UnityEngine;

/// <summary>
/// Attach this script to any object that you wish to use as an attachment point. It's used to show fully equipped
/// characters in inventory screens (the inventory screen in Diablo who'se completely escaping me at the moment),
/// as well as actual characters in their world.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab again keeps the existing instance. A different prefab replaces it, and
		// null only removes it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
                mChild = GameObject.Instantiate(mPrefab, t.position, t.rotation) as GameObject;
			    Transform c = mChild.transform;
				// After parenting, the local values are reset so the model sits exactly on this
				// point at unit scale.
				c.parent = t;
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}

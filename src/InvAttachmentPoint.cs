using UnityEngine;

/// <summary>
/// Example script showing how to attach items to bones on a character.
/// Attach this to your item attachment point such as a hand or chest.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Equipment slot that this attachment point will be linked to.
	/// </summary>

	public InvBaseItem.Slot slot;

	// Currently instantiated prefab
	GameObject mPrefab;

	// Currently attached game object
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to this attachment point, destroying any previously attached object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the prefab that is already attached returns the current child without making a
		// new one.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
			{
				// Destroy removes the object at the end of the frame, not right away.
				Destroy(mChild);
			}

			// A null prefab just removes the attached object.
			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation);
				Transform ct = mChild.transform;
				ct.parent = t;
				// After parenting, resetting the local values places the item exactly on the point
				// and lets it take the parent's scale.
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}

using UnityEngine;

/// <summary>
/// Raises MouseMoved every frame with the pointer movement.
/// </summary>
public class InputManager : MonoBehaviour
{
	public static event MouseMoved MouseMoved;

	void Update()
	{
		if (MouseMoved != null)
			MouseMoved(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
	}
}

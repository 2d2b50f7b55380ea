/*
 * At Start, registers this GameObject and its default texture with the GreedyGame agent under
 * unitId. ShowFloatGG opens that unit's engagement window, and the object is unregistered on
 * destroy if the agent still exists.
 */
using UnityEngine;
using GreedyGame.Runtime;

using System;
using UnityEngine.UI;

public class RegisterMy3DGameObj : MonoBehaviour {


	public Texture2D defaultTexture;
	public string unitId;


	// Use this for initialization
	void Start () {

		try {
			GreedyGameAgent.Instance.registerGameObject(gameObject, defaultTexture, unitId);
		} catch (Exception) {
			Debug.Log ("Exception occured");
		}
	}
	public void ShowFloatGG()
	{
		GreedyGameAgent.Instance.showEngagementWindow(unitId);

	}
	private void OnDestroy()
	{
		Debug.Log("Calling unregister : ");

		if (GreedyGameAgent.Instance != null)
		{
			GreedyGameAgent.Instance.unregisterGameObject(gameObject);
		}
	}
}

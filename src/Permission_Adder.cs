/*
 * Checks and requests three Android permissions through UniAndroidPermission and drives a panel
 * that offers the request. Start decides whether to show the panel. RequestPermissionES starts a
 * chain that moves on to CALL_PHONE, then ACCESS_FINE_LOCATION, then SkipGivingPermissions, each
 * half a second later via Invoke. The shared callbacks use the pending flags to tell which step
 * just answered.
 */
using UnityEngine;
using UnityEngine.UI;

public class Permission_Adder : MonoBehaviour {
	
	private bool permissionAskedOnce;
	public GameObject permissionInterface;
	public Text debugText;
	private bool esPending;
	private bool pcPending;
	private bool locationPending;
	public Button okBTN;

	/// <summary>
	/// Static, so it survives scene loads within one app session; after the first Start has run,
	/// later Starts hide the panel instead of showing it.
	/// </summary>
	public  static  bool isFirstTimeLoading;

	private bool isAllPermissionGiven;

	void Start () {
		RequestAllPermissions1();
		// When neverask is 1 this block is skipped, and the panel keeps whatever active state the
		// scene gave it.
		if (PlayerPrefs.GetInt("neverask") < 1)
		{
			if (!isFirstTimeLoading && !isAllPermissionGiven)
			{
				permissionInterface.SetActive(true);
			}
			else
			{
				permissionInterface.SetActive(false);
			}
		}

		isFirstTimeLoading = true;
	}
	
	void Update () {
		
	}

	public void RequestPermissionES()
	{
		debugText.text = "requesting WRITE_EXTERNAL permission";

		if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
		{
			Debug.Log("WRITE_EXTERNAL permission already added!");
			debugText.text = "WRITE_EXTERNAL permission already added!";
			// Invoke takes method names as strings, so renaming any chained method breaks the
			// chain without a compile error.
			Invoke("RequestPermissionCP",0.5f);
		}
		else
		{
			// Marks this step as the one awaiting an answer, so OnAllow or OnDeny knows to
			// continue with RequestPermissionCP.
			esPending = true;
			debugText.text = "getting WRITE_EXTERNAL permission";

			UniAndroidPermission.RequestPermission(AndroidPermission.WRITE_EXTERNAL_STORAGE, OnAllow, OnDeny, OnDenyAndNeverAskAgain);

		}

	}

	public void RequestPermissionCP()
	{
		debugText.text = "requesting CALL_PHONE permission";

		if (UniAndroidPermission.IsPermitted(AndroidPermission.CALL_PHONE))
		{
			debugText.text = "CALL_PHONE permission already added!";
			Invoke("RequestPermissionLocationLP",0.5f);
		}
		else
		{
			pcPending = true;
			debugText.text = "getting CALL_PHONE permission";

			UniAndroidPermission.RequestPermission(AndroidPermission.CALL_PHONE, OnAllow, OnDeny, OnDenyAndNeverAskAgain);

		}
	}

	public void RequestPermissionLocationLP()
	{
		debugText.text = "requesting ACCESS_COARSE_LOCATION permission";

		if (UniAndroidPermission.IsPermitted(AndroidPermission.ACCESS_FINE_LOCATION))
		{
			debugText.text = "CALL_PHONE permission already added!";
			Invoke("SkipGivingPermissions", 0.5f);
		}
		else
		{
			locationPending = true;
			debugText.text = "getting CALL_PHONE permission";

			UniAndroidPermission.RequestPermission(AndroidPermission.ACCESS_FINE_LOCATION, OnAllow, OnDeny, OnDenyAndNeverAskAgain);

		}
	}

	private void OnAllow()
	{
		debugText.text = "WRITE_EXTERNAL_STORAGE is permitted NOW!!";

		if (esPending)
		{
			Invoke("RequestPermissionCP", 0.5f);
			esPending = false;
		}

		if (pcPending)
		{
			Invoke("RequestPermissionLocationLP", 0.5f);
			pcPending = false;
		}

		if (locationPending)
		{
			locationPending = false;
			Invoke("SkipGivingPermissions", 0.5f);
		}
	}

	/// <summary>
	/// A plain deny advances the chain exactly like OnAllow, so one refusal does not stop the
	/// remaining requests.
	/// </summary>
	private void OnDeny()
	{
		debugText.text = "WRITE_EXTERNAL_STORAGE is NOT permitted...";

		if (esPending)
		{
			Invoke("RequestPermissionCP",0.5f);
			esPending = false;
		}

		if (pcPending)
		{
			Invoke("RequestPermissionLocationLP",0.5f);
			pcPending = false;
		}
		if (locationPending)
		{
			locationPending = false;
			Invoke("SkipGivingPermissions", 0.5f);
		}
	}

	/// <summary>
	/// Ends the chain at once and stores neverask, so future Starts leave the panel untouched.
	/// </summary>
	private void OnDenyAndNeverAskAgain()
	{
		debugText.text = "WRITE_EXTERNAL_STORAGE is NOT permitted and checked never ask again option";
		PlayerPrefs.SetInt("neverask", 1);
		Invoke("SkipGivingPermissions", 0.5f);
	}

	private void SkipGivingPermissions()
	{
		PlayerPrefs.SetInt("PermissionsAsked", 1);
		permissionInterface.SetActive(false);
	}


	/// <summary>
	/// Sets isAllPermissionGiven to true only when all three permissions are granted. It returns at
	/// the first missing one, checking in the same order the chain requests them.
	/// </summary>
	public void RequestAllPermissions1()
	{
		

		isAllPermissionGiven = true;

		if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
		{
			debugText.text = "WRITE_EXTERNAL permission already added!";
		}
		else
		{
			isAllPermissionGiven = false;

			return;
		}

		if (UniAndroidPermission.IsPermitted(AndroidPermission.CALL_PHONE))
		{
			debugText.text = "CALL_PHONE permission already added!";
		}
		else
		{
			isAllPermissionGiven = false;

			return;
		}

		if (UniAndroidPermission.IsPermitted(AndroidPermission.ACCESS_FINE_LOCATION))
		{
			debugText.text = "CALL_PHONE permission already added!";
		}
		else
		{
			isAllPermissionGiven = false;

			return;
		}


	}
}

/*
 * Mirrors the Vive controller trigger onto the canshoot flag of the UFOLaserGunManager found on
 * the object tagged "UFO", so holding the trigger fires continuously. Handlers are added in
 * OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class ViveControlsManagerL : MonoBehaviour
{
	private UFOLaserGunManager childScript;
	public bool CanShoot;
	// Use this for initialization
	void Start()
	{
		// Needs an active object tagged "UFO" that carries UFOLaserGunManager when Start runs; the
		// lookup happens only once.
		GameObject LaserGun = GameObject.FindWithTag("UFO");
		childScript = LaserGun.GetComponent<UFOLaserGunManager>();
	}

	private void OnEnable()
	{
		var trackedController = GetComponent<SteamVR_TrackedController>();
		trackedController.TriggerClicked += OnClickTrigger;
		trackedController.TriggerUnclicked += OnUnclickTrigger;
		trackedController.PadClicked += OnPadClicked;
	}

	private void OnDisable()
	{
		var trackedController = GetComponent<SteamVR_TrackedController>();
		trackedController.TriggerClicked -= OnClickTrigger;
		trackedController.TriggerUnclicked -= OnUnclickTrigger;
		trackedController.PadClicked -= OnPadClicked;
	}

	private void OnPadClicked(object sender, ClickedEventArgs e)
	{
	}

	private void OnUnclickTrigger(object sender, ClickedEventArgs e)
	{
		CanShoot = false;
		childScript.canshoot = false;
	}

	private void OnClickTrigger(object sender, ClickedEventArgs e)
	{
		CanShoot = true;
		childScript.canshoot = true;
	}
}

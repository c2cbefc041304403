/*
 * Forwards the trigger state to canshoot and canSelect on the LaserGunManagerL of the object
 * tagged "LcontrollerGun". Update repeats the search every frame, so a gun that appears later is
 * still found. While no gun has been found, the handlers skip forwarding.
 */
using UnityEngine;

public class ViveControlsManagerLasync : MonoBehaviour
{
	private LaserGunManagerL childScript;
	public bool CanShoot;
	public bool CanSelect;
	void Update()
	{
		// When the tag is absent, the last reference found is kept rather than cleared.
		if (GameObject.FindWithTag("LcontrollerGun") != null) { 
			GameObject LaserGun = GameObject.FindWithTag("LcontrollerGun");
			childScript = LaserGun.GetComponent<LaserGunManagerL>();
		}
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
		// The local flags update even when no gun has been found yet.
		CanShoot = false;
		CanSelect = false;
		if (childScript != null) {
			childScript.canshoot = false;
			childScript.canSelect = false;
		}
	}

	private void OnClickTrigger(object sender, ClickedEventArgs e)
	{
		CanShoot = true;
		CanSelect = true;
		if (childScript != null) {
			childScript.canshoot = true;
			childScript.canSelect = true;
		}
	}
}

/*
 * The right-hand counterpart sets canshoot and canSelect on the LaserGunManager of the object
 * tagged "RcontrollerGun" while the trigger is held, and clears both on release. The reference is
 * found once in Start, and the handlers use it without a null check. Pad clicks are subscribed but
 * ignored.
 */
using UnityEngine;

public class ViveControlsManagerR : MonoBehaviour {
	private LaserGunManager childScript;
	public bool CanShoot;
	public bool CanSelect;
	// Use this for initialization
	void Start () {
		GameObject LaserGun = GameObject.FindWithTag("RcontrollerGun");
		childScript = LaserGun.GetComponent<LaserGunManager>();
	}

	private void OnEnable()
	{
		// OnDisable must remove these same handlers, or the controller would keep calling into
		// this disabled component.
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
		CanSelect = false;
		childScript.canshoot = false;
		childScript.canSelect = false;
	}

	private void OnClickTrigger(object sender, ClickedEventArgs e)
	{
		CanShoot = true;
		CanSelect = true;
		childScript.canshoot = true;
		childScript.canSelect = true;
	}
}

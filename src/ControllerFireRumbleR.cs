using UnityEngine;

/// <summary>
/// Sits on the right controller beside its SteamVR_TrackedController. The gun sets canrun for each
/// shot, and the next Update sends one haptic pulse to this controller.
/// </summary>
public class ControllerFireRumbleR : MonoBehaviour
{
    public bool canrun;
    public ushort pulseLength = 3000;

    private SteamVR_TrackedController trackedController;

    void Start()
    {
        trackedController = GetComponent<SteamVR_TrackedController>();
    }

    void Update()
    {
        if (canrun)
        {
            SteamVR_Controller.Input((int)trackedController.controllerIndex).TriggerHapticPulse(pulseLength);
            canrun = false;
        }
    }
}

// Stand-in for the VR controller plugin, for machines with no headset or controllers. The host
// presses and releases a controller's buttons through OnTriggerClicked, OnTriggerUnclicked and
// OnPadClicked, and the haptic pulses sent to each controller are counted.
using System.Collections.Generic;
using UnityEngine;

public struct ClickedEventArgs { }

public delegate void ClickedEventHandler(object sender, ClickedEventArgs e);

public class SteamVR_TrackedController : MonoBehaviour
{
    public uint controllerIndex;
    public event ClickedEventHandler TriggerClicked;
    public event ClickedEventHandler TriggerUnclicked;
    public event ClickedEventHandler PadClicked;

    public virtual void OnTriggerClicked(ClickedEventArgs e) => TriggerClicked?.Invoke(this, e);
    public virtual void OnTriggerUnclicked(ClickedEventArgs e) => TriggerUnclicked?.Invoke(this, e);
    public virtual void OnPadClicked(ClickedEventArgs e) => PadClicked?.Invoke(this, e);
}

public static class SteamVR_Controller
{
    public static readonly Dictionary<int, Device> devices = new Dictionary<int, Device>(); // (host)

    public static Device Input(int index)
    {
        if (!devices.TryGetValue(index, out Device device)) devices[index] = device = new Device();
        return device;
    }

    public class Device
    {
        public int pulses; // (host) how many haptic pulses this controller has had
        public void TriggerHapticPulse(ushort durationMicroSec) => pulses++;
    }
}

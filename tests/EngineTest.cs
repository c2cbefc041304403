using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene at game time 0 and plays frames at 90 a second.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        SteamVR_Controller.devices.Clear();
    }

    /// <summary>Plays frames until the given game time.</summary>
    protected static void Until(float time)
    {
        while (Time.time < time) Engine.Step(1 / 90f);
    }

    /// <summary>Plays frames for the given real time, whatever the time scale.</summary>
    protected static void Run(float seconds)
    {
        for (int frame = (int)System.Math.Round(seconds * 90); frame > 0; frame--) Engine.Step(1 / 90f);
    }

    protected static int Pulses(int controller) => SteamVR_Controller.Input(controller).pulses;
}

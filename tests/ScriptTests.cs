/*
 * Tests each game script on its own by building just the objects it needs with GameScene.Make,
 * attaching the script, advancing the engine with Engine.Step, Run or Until, and then checking
 * transforms, health, time scale, scenes or activity. Time.timeScale, the loaded scene and the
 * display list are global, so several tests check them directly. The shared slow-motion helper
 * destroys each bolt after a single step so it counts as exactly one hit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The scripts that work on their own, each on the few objects it needs.</summary>
public class ScriptTests : EngineTest
{
    /// <summary>
    /// Makes a small 0.1-sized tagged object with a Rigidbody, used as the projectile that touches
    /// the script under test.
    /// </summary>
    static Rigidbody Body(string tag, Vector3 position) => GameScene.Make(tag, position, 0.1f).AddComponent<Rigidbody>();

    // A bolt of the given tag at the position slows time to 0.5 for about a second of real time.
    static void AssertSlowMotionFrom(string tag, Vector3 position)
    {
        // The bolt lives for one 1/90 s step, long enough to register a single touch, and is
        // destroyed before the time checks so it cannot hit again.
        Rigidbody bolt = Body(tag, position);
        Engine.Step(1 / 90f);
        Object.DestroyObject(bolt);
        Assert.Equal(0.5f, Time.timeScale);
        // Checking 0.9 s later (still slowed) and then 0.15 s more (1.05 s in all, back to 1)
        // brackets the slow-down at about one second.
        Run(0.9f);
        Assert.True(Time.timeScale < 1);
        Run(0.15f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Head_slows_time_for_a_UFO_bolt_takes_30_a_missile_down_to_0_and_scales_its_bars()
    {
        GameObject head = GameScene.Make("Head", default, 0.2f, 1);
        HeadHitManager hits = head.AddComponent<HeadHitManager>();
        HealthBarManager bars = head.AddComponent<HealthBarManager>();
        bars.HealthBar = GameScene.Make();
        bars.HealthBar2 = GameScene.Make();
        bars.HealthBar2.transform.localScale = new Vector3(1, 2, 3);
        AssertSlowMotionFrom("UFOLaser", new Vector3(0, 0, 0.6f));
        // The UFO bolt only slows time; the head's health stays at 100.
        Assert.Equal(100, hits.health);
        for (int missile = 1; missile <= 4; missile++)
        {
            Rigidbody body = Body("Missile", default);
            Engine.Step(1 / 90f);
            Object.DestroyObject(body);
            // Each missile takes 30: 70, 40, 10, and the fourth would give -20 but leaves 0, so
            // health stops at zero.
            Assert.Equal(missile < 4 ? 100 - 30 * missile : 0, hits.health);
        }
        // One more step lets the bar manager read the zero health: the first bar's x scale becomes
        // 0, and the second keeps its y and z (2, 3) while only x shrinks.
        Engine.Step(1 / 90f);
        Assert.Equal(0, bars.HealthBar.transform.localScale.x);
        Assert.Equal(new Vector3(0, 2, 3), bars.HealthBar2.transform.localScale);
    }

    [Fact]
    public void UFO_slows_time_for_a_player_bolt_takes_its_hit_and_scales_its_bars()
    {
        GameObject ufo = GameScene.Make("UFO", default, 1, 2);
        UFOHitManager hits = ufo.AddComponent<UFOHitManager>();
        UFOHealthBarManager bars = ufo.AddComponent<UFOHealthBarManager>();
        bars.HealthBar = GameScene.Make();
        bars.ScreenHealthBar = GameScene.Make();
        bars.ScreenHealthBar.transform.localScale = new Vector3(1, 2, 3);
        AssertSlowMotionFrom("Laser", default);
        // One player bolt takes 10 of 100 health, and both bars scale x to 90/100 = 0.9 while the
        // screen bar keeps y and z.
        Assert.Equal(90, hits.ufoHealth);
        Assert.Equal(0.9f, bars.HealthBar.transform.localScale.x);
        Assert.Equal(new Vector3(0.9f, 2, 3), bars.ScreenHealthBar.transform.localScale);
    }

    [Fact]
    public void Bolt_bursts_where_it_first_touches_or_is_gone_after_Destroytime()
    {
        // A 0.5-sized obstacle at z = 1 stands in the bolt's path along +z.
        GameScene.Make("Untagged", new Vector3(0, 0, 1), 0.5f);
        Rigidbody prefab = GameScene.Bolt("Laser");
        Rigidbody bolt = Object.Instantiate(prefab, default, Quaternion.identity);
        bolt.AddForce(new Vector3(0, 0, 500));
        Run(0.1f);
        // Within 0.1 s the pushed bolt reaches the obstacle and is deactivated, leaving exactly
        // one particle burst at the bolt's z.
        Assert.False(bolt.gameObject.activeSelf);
        var burst = (ParticleSystem)Assert.Single(Object.FindObjectsOfType(typeof(ParticleSystem)));
        Assert.Equal(bolt.transform.position.z, burst.transform.position.z);

        // An unpushed bolt away from everything never touches, so only its lifetime ends it: still
        // active at 2.9 s, gone by 3.1 s.
        Rigidbody idle = Object.Instantiate(prefab, new Vector3(0, 0, -5), Quaternion.identity);
        Run(2.9f);
        Assert.True(idle.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(idle.gameObject.activeSelf);
    }

    [Fact]
    public void Missile_closes_on_the_head_facing_it_and_bursts_on_contact()
    {
        GameObject head = GameScene.Make("Head", new Vector3(0, 0, 3), 0.2f);
        Rigidbody body = Body("Missile", new Vector3(1, 0, 0));
        MissileManager missile = body.gameObject.AddComponent<MissileManager>();
        missile.CanChase = true;
        missile.eye1 = GameScene.Make();
        missile.eye2 = GameScene.Make();
        missile.particlesInObject = GameScene.Make().AddComponent<ParticleSystem>();
        missile.particlesInObject.gameObject.SetActive(false);
        // The missile starts about 3.16 from the head (√(1² + 3²)). After 1 s it must be 2 to 2.3
        // away, so it closes at a bounded speed rather than jumping.
        Run(1);
        Vector3 toHead = head.transform.position - body.transform.position;
        Assert.InRange(toHead.magnitude, 2, 2.3f);
        // Both eyes must point along the missile-to-head direction to within 1e-4.
        Assert.InRange((missile.eye1.transform.forward - toHead.normalized).magnitude, 0, 1e-4f);
        Assert.InRange((missile.eye2.transform.forward - toHead.normalized).magnitude, 0, 1e-4f);
        // Two more seconds are enough to reach the head; on contact the missile is deactivated,
        // and exactly one particle system is found.
        Run(2);
        Assert.False(body.gameObject.activeSelf);
        Assert.Single(Object.FindObjectsOfType(typeof(ParticleSystem)));
    }

    [Fact]
    public void Globe_click_shows_the_meshes_inside_out_and_a_second_click_restores_all()
    {
        GameObject menu = GameScene.Make(), rend = GameScene.Make(), rend2 = GameScene.Make();
        Renderer shown = rend.AddComponent<Renderer>(), shown2 = rend2.AddComponent<Renderer>();
        // A single normal (0,0,1) and a single triangle 0,1,2 make the flip easy to trace; only
        // rend gets a mesh, so rend2 is toggled by its renderer alone.
        var mesh = new Mesh { normals = new[] { new Vector3(0, 0, 1) } };
        mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
        rend.AddComponent<MeshFilter>().mesh = mesh;
        MRGlobeManager globe = GameScene.Make().AddComponent<MRGlobeManager>();
        globe.rend = rend;
        globe.rend2 = rend2;
        globe.objToDisable = menu;
        globe.yourButton = GameScene.Make().AddComponent<Button>();
        // The first step runs the manager's setup, which starts both renderers hidden before any
        // click.
        Engine.Step(1 / 90f);
        Assert.False(shown.enabled || shown2.enabled);
        globe.yourButton.onClick.Invoke();
        Assert.False(menu.activeSelf);
        Assert.True(shown.enabled && shown2.enabled);
        // The first click hides the menu, shows both renderers, negates each normal and swaps each
        // triangle's first two indices (0,1,2 becomes 1,0,2), reversing the winding.
        Assert.Equal(-1, mesh.normals[0].z);
        Assert.Equal(new[] { 1, 0, 2 }, mesh.GetTriangles(0));
        // The second click undoes every change exactly.
        globe.yourButton.onClick.Invoke();
        Assert.True(menu.activeSelf);
        Assert.False(shown.enabled || shown2.enabled);
        Assert.Equal(1, mesh.normals[0].z);
        Assert.Equal(new[] { 0, 1, 2 }, mesh.GetTriangles(0));
    }

    [Fact]
    public void A_second_display_is_activated()
    {
        // One display starts active and one inactive, so the check shows the manager switched on
        // the second.
        Display.displays = new[] { new Display { active = true }, new Display() };
        GameScene.Make().AddComponent<MultiDisplayManager>();
        Engine.Step(1 / 90f);
        Assert.True(Display.displays[1].active);
    }

    [Fact]
    public void Every_audio_pitch_follows_the_time_scale()
    {
        AudioSource music = GameScene.Make().AddComponent<AudioSource>(), shot = GameScene.Make().AddComponent<AudioSource>();
        GameScene.Make().AddComponent<PitchAudioToTimeManager>();
        // A 0.5 time scale must reach the pitch of both sources, not just one of them.
        Time.timeScale = 0.5f;
        Engine.Step(1 / 90f);
        Assert.Equal(0.5f, music.pitch);
        Assert.Equal(0.5f, shot.pitch);
    }

    [Fact]
    public void Escape_quits()
    {
        bool quit = false;
        System.Action onQuit = () => quit = true;
        // The handler is removed before the assertion, so a failing check cannot leave it attached
        // for later tests.
        Application.quitting += onQuit;
        GameScene.Make().AddComponent<RageQuitESC>();
        // A step without the key shows that nothing quits on its own.
        Engine.Step(1 / 90f);
        Assert.False(quit);
        Input.PressKey("escape");
        Engine.Step(1 / 90f);
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void Timers_show_and_hide_their_objects_on_time()
    {
        GameObject shown = GameScene.Make(), window = GameScene.Make();
        TimerEnabler enabler = GameScene.Make().AddComponent<TimerEnabler>();
        enabler.obj = shown;
        enabler.startTime = 2;
        TimerEnablerDisabler both = GameScene.Make().AddComponent<TimerEnablerDisabler>();
        both.obj = window;
        both.enableTime = 1;
        both.disableTime = 3;
        // Each check sits 0.1 s either side of a threshold (enable at 1, show at 2, disable at 3).
        Until(0.9f);
        Assert.False(shown.activeSelf || window.activeSelf);
        Until(1.1f);
        Assert.True(window.activeSelf);
        Assert.False(shown.activeSelf);
        Until(2.1f);
        Assert.True(shown.activeSelf);
        Until(3.1f);
        Assert.False(window.activeSelf);
    }

    [Fact]
    public void Restart_timers_load_their_logo_scenes_after_restartTime()
    {
        GameScene.Make().AddComponent<TimerRestart>();
        Until(19.9f);
        // No scene is active until the default restart time, which falls between 19.9 and 20.1 s.
        Assert.Null(SceneManager.GetActiveScene().name);
        Until(20.1f);
        Assert.Equal("FIVRlogo", SceneManager.GetActiveScene().name);
        GameScene.Make().AddComponent<TimerRestartVR>().restartTime = 1;
        // The VR timer is added at about 20.1 s with a 1 s delay; it has not fired by 21 but has
        // by 21.2, so the delay is counted from when it starts.
        Until(21);
        Assert.Equal("FIVRlogo", SceneManager.GetActiveScene().name);
        Until(21.2f);
        Assert.Equal("FIVRlogoVR", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Turners_face_the_target_and_the_Y_one_follows_its_attach_point_turning_about_Y_only()
    {
        GameObject target = GameScene.Make("Untagged", new Vector3(5, 3, 0));
        TurnToTarget turn = GameScene.Make("Untagged", new Vector3(2, 3, -3)).AddComponent<TurnToTarget>();
        turn.target = target;
        TurnToTargetHoldY hold = GameScene.Make().AddComponent<TurnToTargetHoldY>();
        hold.target = target;
        hold.attachPoint = GameScene.Make("Untagged", new Vector3(0, 1, 0));
        Engine.Step(1 / 90f);
        // From (2,3,-3) to (5,3,0) the direction is (3,0,3), which normalizes to (1,0,1)/√2.
        Assert.InRange((turn.transform.forward - new Vector3(1, 0, 1).normalized).magnitude, 0, 1e-4f);
        // The Y-holding turner is moved onto the attach point's y of 1, and it turns about Y
        // alone, with x and z angles at 0.
        Assert.Equal(1, hold.transform.position.y);
        Vector3 angles = hold.transform.rotation.eulerAngles;
        Assert.Equal(0, angles.x);
        Assert.Equal(0, angles.z);
        // The target lies along +x, a yaw of 90°. After one step the yaw is only 0.5 to 2°, so it
        // turns gradually, and after 10 s it has settled at about 90°.
        Assert.InRange(angles.y, 0.5f, 2);
        Run(10);
        Assert.InRange(hold.transform.rotation.eulerAngles.y, 89.9f, 90);
    }

    [Fact]
    public void Blinkers_light_exactly_one_at_a_time_and_change_over_time()
    {
        GameObject[] buttons = { GameScene.Make(), GameScene.Make(), GameScene.Make() };
        GameObject[] lights = { GameScene.Make(), GameScene.Make(), GameScene.Make() };
        GameScene.Make().AddComponent<ufoButtonBlinkManager>().buttons = buttons;
        GameScene.Make().AddComponent<ufoGunBlinkManager>().buttons = lights;
        var lit = new HashSet<GameObject>();
        // 450 steps of 1/90 s cover 5 s. Every frame exactly one button and one light must be on,
        // and the set collects every one that was lit.
        for (int frame = 0; frame < 450; frame++)
        {
            Engine.Step(1 / 90f);
            lit.Add(Assert.Single(buttons, button => button.activeSelf));
            lit.Add(Assert.Single(lights, light => light.activeSelf));
        }
        // More than one distinct object lit in each group shows the blinkers actually move between
        // their objects.
        Assert.True(lit.Count(buttons.Contains) > 1 && lit.Count(lights.Contains) > 1);
    }
}

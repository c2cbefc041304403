// The host's part, which the engine plays on a real machine: it loads the game scene that
// GameManager.Restart loads (two guns, the UFO player firing with the mouse) and builds its objects
// with the real scripts and the fields the scene would set. Art is a blank placeholder: an object
// with no mesh. Positions are in metres, the VR player's head at the origin's height of 1.6.
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the game scene by hand and keeps the objects that the host and tests drive or read
/// afterwards.
/// </summary>
public class GameScene
{
    public GameManager manager;
    public UFOHitManager ufo;
    public HeadHitManager head;
    public LaserGunManager rightGun;
    public LaserGunManagerL leftGun;
    public UFOLaserGunManager ufoGun;
    public SteamVR_TrackedController rightController, leftController;

    public static GameScene Load()
    {
        // Loading clears every object already in the scene, so it must come before anything is
        // built; any object made earlier would be destroyed.
        SceneManager.LoadScene("UFO Async VR Shooter");
        var scene = new GameScene();
        // With no arguments, Make gives an untagged object at the origin that has no colliders.
        GameObject managerObject = Make();
        GameManager manager = scene.manager = managerObject.AddComponent<GameManager>();
        // The start target gets a solid sphere of radius 0.3 and no trigger sphere.
        manager.StartUfo = Make("StartUFO", new Vector3(2, 1.2f, 0.5f), 0.3f);
        manager.LevelMusic = Make();
        manager.LevelMusic.SetActive(false);
        manager.WinTextVR = Make();
        manager.LoseTextVR = Make();
        manager.WinText = Make();
        manager.LoseText = Make();
        manager.shutDownVisor = Make();
        // The six audio sources all sit on the manager object and are told apart only by the field
        // each one is assigned to.
        manager.three = managerObject.AddComponent<AudioSource>();
        manager.two = managerObject.AddComponent<AudioSource>();
        manager.one = managerObject.AddComponent<AudioSource>();
        manager.fight = managerObject.AddComponent<AudioSource>();
        manager.RestartAudio = managerObject.AddComponent<AudioSource>();
        manager.ShutDownAudio = managerObject.AddComponent<AudioSource>();
        managerObject.AddComponent<PitchAudioToTimeManager>();
        managerObject.AddComponent<MultiDisplayManager>();
        managerObject.AddComponent<RageQuitESC>();

        // The UFO sits 10 m straight ahead at head height. It has a solid sphere of radius 1
        // inside a trigger sphere of radius 2. Its "UFO" tag is what the host looks up to tell
        // whether the round is still on.
        GameObject ufoObject = Make("UFO", new Vector3(0, 1.6f, 10), 1, 2);
        scene.ufo = ufoObject.AddComponent<UFOHitManager>();
        UFOHealthBarManager ufoBars = ufoObject.AddComponent<UFOHealthBarManager>();
        ufoBars.HealthBar = Make();
        ufoBars.ScreenHealthBar = Make();
        UFOLaserGunManager ufoGun = scene.ufoGun = ufoObject.AddComponent<UFOLaserGunManager>();
        ufoGun.bulletPrefab = Bolt("UFOLaser");
        // The spawn point is 1.3 m in front of the UFO's centre on the side facing the head. That
        // puts it inside the UFO's 2 m trigger sphere.
        ufoGun.BulletSpawn = Make("Untagged", new Vector3(0, 0.5f, 8.7f));
        ufoGun.AlienShoots = ufoObject.AddComponent<Animator>();
        ufoGun.canrumble = false;
        ufoObject.AddComponent<AudioSource>();

        GameObject headObject = Make("Head", new Vector3(0, 1.6f, 0), 0.2f, 1);
        scene.head = headObject.AddComponent<HeadHitManager>();
        HealthBarManager headBars = headObject.AddComponent<HealthBarManager>();
        headBars.HealthBar = Make();
        headBars.HealthBar2 = Make();
        // The spawn point aims along (0, 1.1, -8.7), from its height of 0.5 up to the head at 1.6.
        Aim(ufoGun.BulletSpawn, headObject);

        // The controller index also keys SteamVR_Controller.Input. Pulses from the right gun are
        // counted under 1 and those from the left gun under 2.
        scene.rightController = Hand<ViveControlsManagerR, ControllerFireRumbleR>(1);
        GameObject rightGunObject = Make("RcontrollerGun", new Vector3(0.3f, 1.2f, 0.5f));
        LaserGunManager rightGun = scene.rightGun = rightGunObject.AddComponent<LaserGunManager>();
        // Rays and bolts both start at the gun object's own position.
        rightGun.RaySpawn = rightGun.BulletSpawn = rightGunObject;
        rightGun.bulletPrefab = Bolt("Laser");
        // This lookup only succeeds because Hand has already added the rumble script to the
        // controller.
        rightGun.childscript = scene.rightController.GetComponent<ControllerFireRumbleR>();
        rightGunObject.AddComponent<AudioSource>();
        // The gun aims along (-0.3, 0.4, 9.5), from (0.3, 1.2, 0.5) to the UFO.
        Aim(rightGunObject, ufoObject);

        scene.leftController = Hand<ViveControlsManagerLasync, ControllerFireRumbleL>(2);
        GameObject leftGunObject = Make("LcontrollerGun", new Vector3(-0.3f, 1.2f, 0.5f));
        LaserGunManagerL leftGun = scene.leftGun = leftGunObject.AddComponent<LaserGunManagerL>();
        leftGun.RaySpawn = leftGun.BulletSpawn = leftGunObject;
        leftGun.bulletPrefab = Bolt("Laser");
        leftGun.childscript = scene.leftController.GetComponent<ControllerFireRumbleL>();
        leftGunObject.AddComponent<AudioSource>();
        Aim(leftGunObject, ufoObject);
        return scene;
    }

    /// <summary>An object with a sphere collider of the given radius, and a trigger one, where not 0.</summary>
    public static GameObject Make(string tag = "Untagged", Vector3 position = default, float radius = 0, float trigger = 0)
    {
        var gameObject = new GameObject(tag) { tag = tag };
        gameObject.transform.position = position;
        // A radius of 0 or less adds no collider. Positive values for both arguments give two
        // sphere colliders on the same object: a solid one and a trigger.
        if (radius > 0) gameObject.AddComponent<SphereCollider>().radius = radius;
        if (trigger > 0)
        {
            SphereCollider triggerCollider = gameObject.AddComponent<SphereCollider>();
            triggerCollider.radius = trigger;
            triggerCollider.isTrigger = true;
        }
        return gameObject;
    }

    /// <summary>A bolt prefab: an inactive body that bursts into an inactive particle prefab.</summary>
    public static Rigidbody Bolt(string tag)
    {
        // The particle object starts inactive so it works as a prefab rather than a live object in
        // the scene.
        GameObject particles = Make();
        particles.SetActive(false);
        // The bolt gets its tag and a solid sphere of radius 0.1, and is then deactivated so that
        // it too serves only as a prefab.
        GameObject bolt = Make(tag, default, 0.1f);
        bolt.SetActive(false);
        bolt.AddComponent<LaserManager>().particlesInObject = particles.AddComponent<ParticleSystem>();
        // A Rigidbody is returned because the guns' bulletPrefab fields take that type.
        return bolt.AddComponent<Rigidbody>();
    }

    /// <summary>A controller with its tracked controller, controls and rumble scripts.</summary>
    public static SteamVR_TrackedController Hand<TControls, TRumble>(uint index) where TControls : MonoBehaviour, new() where TRumble : MonoBehaviour, new()
    {
        // The controller stays at the origin, so only its index and scripts matter, not its
        // position.
        GameObject hand = Make();
        SteamVR_TrackedController trackedController = hand.AddComponent<SteamVR_TrackedController>();
        trackedController.controllerIndex = index;
        hand.AddComponent<TControls>();
        hand.AddComponent<TRumble>();
        return trackedController;
    }

    /// <summary>
    /// The gun's forward axis is pointed at the target's current position. The host calls this
    /// again each frame to follow a moving target.
    /// </summary>
    public static void Aim(GameObject gun, GameObject target) =>
        gun.transform.rotation = Quaternion.LookRotation(target.transform.position - gun.transform.position);
}

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>A round in the game scene that the example builds: GameManager, the guns and the controllers.</summary>
public class RoundTests : EngineTest
{
    readonly GameScene scene;
    readonly GameManager manager;

    public RoundTests()
    {
        scene = GameScene.Load();
        manager = scene.manager;
    }

    void Win()
    {
        Until(10.1f);
        scene.ufo.ufoHealth = 0;
        Run(0.05f);
    }

    void Select(GameObject target)
    {
        GameScene.Aim(scene.rightGun.gameObject, target);
        scene.rightController.OnTriggerClicked(new ClickedEventArgs());
        Run(0.05f);
    }

    bool AnyGunCanShoot => scene.rightGun.managerCanShoot || scene.leftGun.managerCanShoot || scene.ufoGun.managerCanShoot;

    [Fact]
    public void Countdown_arms_the_guns_at_10_s_and_starts_the_music_at_12_s()
    {
        Until(3.9f);
        Assert.False(manager.three.isPlaying);
        Until(4.1f);
        Assert.True(manager.three.isPlaying);
        Until(9.9f);
        Assert.False(AnyGunCanShoot);
        Until(10.1f);
        Assert.True(scene.rightGun.managerCanShoot && scene.leftGun.managerCanShoot && scene.ufoGun.managerCanShoot);
        Until(11.9f);
        Assert.False(manager.LevelMusic.activeSelf);
        Until(12.1f);
        Assert.True(manager.LevelMusic.activeSelf);
    }

    [Fact]
    public void Countdown_waits_for_both_the_UFO_and_the_right_gun()
    {
        scene.ufo.gameObject.SetActive(false);
        Until(5);
        scene.ufo.gameObject.SetActive(true);
        scene.rightGun.gameObject.SetActive(false);
        Until(10);
        scene.rightGun.gameObject.SetActive(true);
        Until(13.9f);
        Assert.False(manager.three.isPlaying);
        Until(14.1f);
        Assert.True(manager.three.isPlaying);
    }

    [Fact]
    public void UFO_at_0_declares_the_VR_player_and_the_head_at_0_then_changes_nothing()
    {
        Win();
        Assert.True(manager.StartUfo.activeSelf && manager.WinTextVR.activeSelf && manager.LoseText.activeSelf);
        Assert.False(AnyGunCanShoot);
        scene.head.health = 0;
        Run(0.5f);
        Assert.False(manager.WinText.activeSelf || manager.LoseTextVR.activeSelf);
    }

    [Fact]
    public void Head_at_0_declares_the_UFO()
    {
        Until(10.1f);
        scene.head.health = 0;
        Engine.Step(1 / 90f);
        Assert.True(manager.StartUfo.activeSelf && manager.WinText.activeSelf && manager.LoseTextVR.activeSelf);
        Assert.False(manager.WinTextVR.activeSelf || AnyGunCanShoot);
    }

    [Fact]
    public void Selecting_the_StartUFO_restarts_the_game_scene_3_s_later()
    {
        Win();
        Select(manager.StartUfo);
        Assert.True(manager.RestartAudio.isPlaying);
        Run(2.9f);
        Assert.NotNull(GameObject.FindWithTag("UFO"));
        Run(0.1f);
        Assert.Null(GameObject.FindWithTag("UFO"));
        Assert.Equal("UFO Async VR Shooter", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Selecting_the_head_after_a_winner_shuts_down_0_5_s_later()
    {
        Win();
        Select(scene.head.gameObject);
        Assert.True(manager.shutDownVisor.activeSelf && manager.ShutDownAudio.isPlaying);
        Run(0.4f);
        Assert.NotEqual("EndScene", SceneManager.GetActiveScene().name);
        Run(0.1f);
        Assert.Equal("EndScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A_head_selection_made_before_a_winner_never_shuts_down()
    {
        Until(10.1f);
        manager.StartUfo.SetActive(true);
        Select(scene.head.gameObject);
        Assert.True(scene.rightGun.HeadShotTriggered);
        scene.ufo.ufoHealth = 0;
        Run(1);
        Assert.False(manager.shutDownVisor.activeSelf);
        Assert.NotEqual("EndScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Right_trigger_fires_bolts_that_take_10_a_hit_no_closer_than_NextShotTime()
    {
        Engine.Step(1 / 90f);
        scene.rightController.OnTriggerClicked(new ClickedEventArgs());
        Until(9.9f);
        Assert.Equal(0, Pulses(1));
        Until(11.8f);
        scene.rightController.OnTriggerUnclicked(new ClickedEventArgs());
        Assert.Equal(4, Pulses(1));
        Assert.True(scene.rightGun.GetComponent<AudioSource>().isPlaying);
        Until(14);
        Assert.Equal(4, Pulses(1));
        Assert.Equal(60, scene.ufo.ufoHealth);
    }

    [Fact]
    public void Selection_needs_the_trigger_held_and_only_the_first_counts()
    {
        Win();
        GameScene.Aim(scene.rightGun.gameObject, manager.StartUfo);
        Run(0.1f);
        Assert.False(scene.rightGun.StartUfoTriggered);
        Select(manager.StartUfo);
        Assert.True(scene.rightGun.StartUfoTriggered);
        Select(scene.head.gameObject);
        Assert.False(scene.rightGun.HeadShotTriggered);
    }

    [Fact]
    public void Left_trigger_fires_a_bolt_and_rumbles_only_the_left_controller()
    {
        // Pressed before the first frame, when the left gun has not been found yet.
        scene.leftController.OnTriggerClicked(new ClickedEventArgs());
        scene.leftController.OnTriggerUnclicked(new ClickedEventArgs());
        Until(10.1f);
        scene.leftController.OnTriggerClicked(new ClickedEventArgs());
        Engine.Step(1 / 90f);
        scene.leftController.OnTriggerUnclicked(new ClickedEventArgs());
        Until(12);
        Assert.Equal(1, Pulses(2));
        Assert.Equal(0, Pulses(1));
        Assert.True(scene.leftGun.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(90, scene.ufo.ufoHealth);
    }

    [Fact]
    public void UFO_fires_with_the_mouse_or_a_left_trigger_and_its_bolt_takes_10_from_the_head()
    {
        Until(10.1f);
        Input.SetMouseButton(0, true);
        Engine.Step(1 / 90f);
        Input.SetMouseButton(0, false);
        Assert.Contains("AlienShoots", scene.ufoGun.AlienShoots.triggers);
        Until(12);
        Assert.Equal(90, scene.head.health);

        // Where the UFO player has the left controller, it rumbles only while canrumble is set.
        SteamVR_TrackedController hand = GameScene.Hand<ViveControlsManagerL, ControllerFireRumbleL>(3);
        scene.ufoGun.childscript = hand.GetComponent<ControllerFireRumbleL>();
        scene.ufoGun.canrumble = true;
        Engine.Step(1 / 90f);
        hand.OnTriggerClicked(new ClickedEventArgs());
        Until(12.3f);
        scene.ufoGun.canrumble = false;
        Until(12.8f);
        hand.OnTriggerUnclicked(new ClickedEventArgs());
        Until(15);
        Assert.Equal(1, Pulses(3));
        Assert.Equal(70, scene.head.health);
    }
}

/// <summary>The start scene's StartManager, with the right controller and its gun.</summary>
public class StartSceneTests : EngineTest
{
    readonly StartManager start;
    readonly SteamVR_TrackedController hand;
    readonly GameObject gun;

    public StartSceneTests()
    {
        hand = GameScene.Hand<ViveControlsManagerR, ControllerFireRumbleR>(1);
        gun = GameScene.Make("RcontrollerGun", new Vector3(0, 1.2f, 0));
        GameObject managerObject = GameScene.Make();
        start = managerObject.AddComponent<StartManager>();
        start.StartObj = GameScene.Make();
        start.noControllers = GameScene.Make();
        start.shutDownVisor = GameScene.Make();
        start.RestartAudio = managerObject.AddComponent<AudioSource>();
        start.ShutDownAudio = managerObject.AddComponent<AudioSource>();
        gun.AddComponent<LaserGunManager>().RaySpawn = gun;
    }

    [Fact]
    public void Start_shows_once_both_controllers_exist_and_its_button_loads_the_game_3_s_later()
    {
        GameScene.Make("StartButton", new Vector3(0, 1.2f, 2), 0.3f);
        Engine.Step(1 / 90f);
        Assert.True(start.noControllers.activeSelf);
        Assert.False(start.StartObj.activeSelf);
        GameScene.Make("Lcontroller");
        hand.OnTriggerClicked(new ClickedEventArgs());
        Engine.Step(1 / 90f);
        Assert.False(start.noControllers.activeSelf);
        Assert.True(start.StartObj.activeSelf && start.RestartAudio.isPlaying);
        Run(2.9f);
        Assert.Null(SceneManager.GetActiveScene().name);
        Run(0.2f);
        Assert.Equal("UFO Async VR Shooter", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Selecting_the_head_while_a_StartUFO_shows_loads_the_end_scene()
    {
        GameScene.Make("Lcontroller");
        GameScene.Make("StartUFO");
        GameScene.Aim(gun, GameScene.Make("Head", new Vector3(1, 1.2f, 1), 0.2f));
        Engine.Step(1 / 90f);
        hand.OnTriggerClicked(new ClickedEventArgs());
        Run(0.6f);
        Assert.Equal("EndScene", SceneManager.GetActiveScene().name);
    }
}

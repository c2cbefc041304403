// Plays one round of the game scene at 90 frames a second, with the players' hands played through
// the stand-ins, until the scene that the game loads next.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

GameScene scene = GameScene.Load();
GameObject startUfo = scene.manager.StartUfo;
for (int frame = 1; frame < 90 * 60 && GameObject.FindWithTag("UFO") != null; frame++)
{
    Engine.Step(1 / 90f);
    if (frame == 1) scene.rightController.OnTriggerClicked(new ClickedEventArgs());
    // The UFO player holds the mouse button for a few shots at the head once the fight is on.
    Input.SetMouseButton(0, Time.time > 10.5f && Time.time < 11.5f);
    if (startUfo.activeSelf) GameScene.Aim(scene.rightGun.gameObject, startUfo);
    if (frame % 90 == 0) Console.WriteLine($"{Time.time,7:0.00} s  health: VR player {scene.head.health}, UFO {scene.ufo.ufoHealth}");
}
Console.WriteLine($"{Time.time,7:0.00} s  scene loaded: {SceneManager.GetActiveScene().name}");

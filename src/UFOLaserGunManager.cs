/*
 * Fires physics bullets from a spawn point while the trigger flag or the left mouse button is
 * held, with a cooldown between shots. Each shot triggers an animation, plays the attached
 * AudioSource and can signal a rumble script.
 */
using UnityEngine;

public class UFOLaserGunManager : MonoBehaviour {
	public bool canshoot;
	public float NextShotTime = 0.5f;
	public float BulletSpeed = 1000.0f;
	public Rigidbody bulletPrefab;
	public GameObject BulletSpawn;
	public Animator AlienShoots;
	public bool managerCanShoot;
	private float cooldown;
	//Rumble
	public ControllerFireRumbleL childscript;
	public bool canrumble = true;


	void Start () {
		
	}
	
	
	void Update () {
		// && binds tighter than ||, so both input paths need the cooldown to have passed and
		// managerCanShoot to be set.
		if (Time.time >= cooldown && canshoot && managerCanShoot || Time.time >= cooldown && Input.GetMouseButton(0) && managerCanShoot) {
			AlienShoots.SetTrigger ("AlienShoots");
			PlaySound ();
			Fire ();
			cooldown = Time.time + NextShotTime;
		}
	}

	void Fire (){
		if (canrumble) {
			childscript.canrun = true;
		}
		// Dividing by timeScale keeps shots fast in slow motion; for example, at timeScale 0.5 the
		// force of 1000 becomes 2000.
		float usedSpeed = BulletSpeed / Time.timeScale;
		var bullet = Instantiate (bulletPrefab, BulletSpawn.transform.position, BulletSpawn.transform.rotation);
		bullet.AddForce (BulletSpawn.transform.forward * usedSpeed);
	}
	void PlaySound(){
		AudioSource UFOSound = GetComponent<AudioSource> ();
		UFOSound.Play ();
	}
}

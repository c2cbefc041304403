/*
 * Left-hand twin of LaserGunManager with the same behavior. The pointer ray raises start-UFO, head
 * or start-button flags, and bullets fire on a cooldown while canshoot and managerCanShoot are
 * both true. GameManager sets managerCanShoot each frame. It triggers rumble through
 * ControllerFireRumbleL instead of the right-hand version.
 */
using UnityEngine;


public class LaserGunManagerL : MonoBehaviour
{
    public bool canshoot;
    public bool canSelect;

    public bool managerCanShoot;

    public Rigidbody bulletPrefab;
    public float NextShotTime = 0.5f;
    private float cooldown;
    public float BulletSpeed = 1000f;
    public GameObject BulletSpawn;
    public GameObject RaySpawn;
    public float rayLenght = 3f;
    /// <summary>
    /// One latch covers all three selections, so only the first selection made with this gun in a
    /// scene sets a flag.
    /// </summary>
    bool isrunned;
    public bool StartUfoTriggered;
    public bool StartButtonTriggered;
    public bool HeadShotTriggered;

    public ControllerFireRumbleL childscript;


    // Start is called before the first frame update
    void Start()
    {
        StartUfoTriggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        //Left controller pointer
        Vector3 rayOrigin = RaySpawn.transform.position;
        Vector3 rayDirection = RaySpawn.transform.forward;
        Debug.DrawRay(rayOrigin, rayDirection * rayLenght, Color.red);

        RaycastHit hit;
        if (Physics.Raycast(rayOrigin, rayDirection, out hit, rayLenght))
        {
            string hitTag = hit.collider.tag;

            //Restart on pointer at start
            if (hitTag == "StartUFO" && !isrunned && canSelect)
            {
                Debug.Log("Ray Hit Start UFO and game restarted by trigger");
                StartUfoTriggered = true;
                isrunned = true;
            }

            //Shut Down on pointer
            if (hitTag == "Head" && !isrunned && canSelect && GameObject.FindWithTag("StartUFO") != null)
            {
                Debug.Log("Ray Hit Head and game Shut down by trigger");
                HeadShotTriggered = true;
                isrunned = true;
            }

            //Restart on pointer start button
            if (hitTag == "StartButton" && !isrunned && canSelect)
            {
                Debug.Log("Ray Hit Head and game Shut down by trigger");
                StartButtonTriggered = true;
                isrunned = true;
            }
        }

        //Gun fire while pointing (no trigger)
        if (Time.time >= cooldown && canshoot && managerCanShoot)
        {
            PlaySound();
            Fire();
            cooldown = Time.time + NextShotTime;
        }
    }

    void Fire()
    {
        childscript.canrun = true;

        // This scales the launch force inversely with timeScale. At timeScale 0.5, a BulletSpeed
        // of 1000 becomes 2000.
        float scaledSpeed = BulletSpeed / Time.timeScale;

        Rigidbody bullet = Instantiate(bulletPrefab, BulletSpawn.transform.position, BulletSpawn.transform.rotation);
        bullet.AddForce(BulletSpawn.transform.forward * scaledSpeed);
    }

    void PlaySound()
    {
        GetComponent<AudioSource>().Play();
    }
}

/*
 * Drives the right-hand controller gun. Each frame it casts a short pointer ray, and hitting a
 * start UFO, a head (during game over) or a start button sets a public flag that GameManager or
 * StartManager reads. It also fires bullets on a cooldown while both its own canshoot and the
 * manager-set managerCanShoot are true.
 */
using UnityEngine;


public class LaserGunManager : MonoBehaviour
{
    public bool canshoot;
    public bool canSelect;

    /// <summary>
    /// GameManager overwrites this every frame during a round.
    /// </summary>
    public bool managerCanShoot;
    
    public Rigidbody bulletPrefab;
    public float NextShotTime = 0.5f;
    private float cooldown;
    public float BulletSpeed = 1000f;
    public GameObject BulletSpawn;
    public GameObject RaySpawn;
    public float rayLenght = 3f;
    /// <summary>
    /// Shared by all three ray selections, so this gun can make only one selection per scene load.
    /// Reloading the scene resets it.
    /// </summary>
    bool isrunned;
    public bool StartUfoTriggered;
    public bool StartButtonTriggered;
    public bool HeadShotTriggered;

    public ControllerFireRumbleR childscript;


    // Start is called before the first frame update
    void Start()
    {
        StartUfoTriggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
        //Controller RestartExit
        Debug.DrawRay(RaySpawn.transform.position, RaySpawn.transform.forward * rayLenght, Color.red);
        RaycastHit hit;
        if (Physics.Raycast(RaySpawn.transform.position, RaySpawn.transform.forward, out hit, rayLenght))
        {
            //Restart on pointer at start
            if (hit.collider.tag == "StartUFO" && isrunned == false && canSelect == true)
            {
                Debug.Log("Ray Hit Start UFO and game restarted by trigger");
                StartUfoTriggered = true;

                isrunned = true;
            }

            //Shut Down on pointer
            if (hit.collider.tag == "Head" && isrunned == false && canSelect == true && GameObject.FindWithTag("StartUFO") != null)
            {
                Debug.Log("Ray Hit Head and game Shut down by trigger");
                HeadShotTriggered = true;

                

                isrunned = true;
            }

            //Restart on pointer start button
            if (hit.collider.tag == "StartButton" && isrunned == false && canSelect == true )
            {
                Debug.Log("Ray Hit Head and game Shut down by trigger");
                StartButtonTriggered = true;

                isrunned = true;
            }

            

        }
        


        //Gun fire while pointing (no trigger)

        if ( Time.time >= cooldown && canshoot == true && managerCanShoot ==true)
        {
            PlaySound();
            Fire();
            cooldown = Time.time + NextShotTime;
        }

        


        

    }

    void Fire()
    {
        childscript.canrun = true;

        // Dividing by timeScale makes up for slow motion. At timeScale 0.5, the force is 1000 /
        // 0.5 = 2000.
        float realBulletSpeed = BulletSpeed / Time.timeScale;

        Rigidbody ShotBullet = Instantiate(bulletPrefab, BulletSpawn.transform.position, BulletSpawn.transform.rotation);
        ShotBullet.AddForce(BulletSpawn.transform.forward * realBulletSpeed);
        
    }

    void PlaySound()
    
    {
        AudioSource shootSound = GetComponent<AudioSource>();
        shootSound.Play();
    

    }





}

/*
 * Runs one round of the duel between the VR player and the UFO. Nothing happens until objects
 * tagged "UFO" and "RcontrollerGun" both exist. After that, a chain of coroutines plays a
 * 3-2-1-fight countdown and sets gameOn. From then on, GameOn runs every frame: it copies CanShoot
 * into each gun's managerCanShoot, and the first side whose health reaches zero loses, which shows
 * the game-over objects. RestartExit runs alongside and turns the right gun's latched selection
 * flags into a scene reload or a shutdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour

{
    
    /// <summary>
    /// Update clears this flag after starting the countdown, so setting it true again replays the
    /// countdown once.
    /// </summary>
    public bool GameStarted;
    public GameObject LevelMusic;
    public GameObject StartUfo;
    public GameObject WinTextVR;
    public GameObject LoseTextVR;
    public GameObject WinText;
    public GameObject LoseText;

    /// <summary>
    /// Turned on by count4 and off by whichever side wins. GameOn copies it into every gun's
    /// managerCanShoot each frame.
    /// </summary>
    public bool CanShoot;
    public bool gameOn;
    

    public AudioSource three;
    public AudioSource two;
    public AudioSource one;
    public AudioSource fight;

    public bool startUfoSelected;
    public bool isShutDown;
    /// <summary>
    /// Set only when a winner is declared. EndGame ignores shutdown requests until then.
    /// </summary>
    public bool CanShutDown;

    public GameObject shutDownVisor;


    public bool isFirstStart;
    public AudioSource RestartAudio;
    public AudioSource ShutDownAudio;

    //trigger runner Bool
    bool startUfoRunned;
    /// <summary>
    /// The gun's trigger flags stay true once set, so each of these latches makes sure its action
    /// starts only once, not once per frame.
    /// </summary>
    bool headShotRunned;
    bool startButtonRunned;


    //Player death bools
    public bool PlayerIsAlive = true;
    /// <summary>
    /// A winner is declared only while both flags are still true, so only the first death in a
    /// round counts.
    /// </summary>
    public bool UfoIsAlive = true;

    /// <summary>
    /// With the defaults, "fight" comes after 2 + 4 × 2 = 10 seconds and the music 2 seconds later.
    /// These are scaled seconds, so slow motion stretches them.
    /// </summary>
    public float StartDelay = 2.0f;
    public float CountDelay = 2.0f;





    private HeadHitManager headHitManager;
    private UFOHitManager ufoHitManager;
    private LaserGunManager laserGunManager;
    private UFOLaserGunManager ufoLaserGunManager;
    private LaserGunManagerL laserGunManagerL;



    public void Start()
    {
        isFirstStart = true;
        shutDownVisor.SetActive(false);
        StartUfo.SetActive(false);
        WinTextVR.SetActive(false);
        WinText.SetActive(false);
        LoseTextVR.SetActive(false);
        LoseText.SetActive(false);
        

         

    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.FindWithTag("UFO") != null && GameObject.FindWithTag("RcontrollerGun") != null)
        {
            GameIsOn();
            RestartExit();

            // isFirstStart is true only after Start, so on a scene load the countdown starts on
            // the first frame that both tagged objects exist.
            if (GameStarted == true || isFirstStart == true)
            {
                isFirstStart = false;
                GameStarted = false;
                StartCoroutine(startDelay());

            }
            

        }

        
        
    }


     /// <summary>
     /// Each countdown step waits CountDelay and then starts the next one, so the steps play
     /// strictly in order.
     /// </summary>
     IEnumerator startDelay()
    {
        yield return new WaitForSeconds(StartDelay);
        Debug.Log("Game Start! enagage counter!");
        StartCoroutine(count1());
    }
    

    
     IEnumerator count1()
    {
        yield return new WaitForSeconds(CountDelay);
        three.Play();
        Debug.Log("3");
        StartCoroutine(count2());
        
    }

     IEnumerator count2()
    {
        yield return new WaitForSeconds(CountDelay);
        two.Play();
        Debug.Log("2");
        StartCoroutine(count3());
        
        
    }
     IEnumerator count3()
    {
        yield return new WaitForSeconds(CountDelay);
        one.Play();
        Debug.Log("1");
        StartCoroutine(count4());
        
    }

     /// <summary>
     /// Once gameOn is true, GameIsOn calls GameOn every frame for the rest of the scene.
     /// </summary>
     IEnumerator count4()
    {
        yield return new WaitForSeconds(CountDelay);
        fight.Play();
        Debug.Log("0");
        gameOn = true;
        CanShoot= true;
        Debug.Log("FIGHT!");
        
        StartCoroutine(count5());
    }


    /// <summary>
    /// The music waits a fixed 2 seconds, not CountDelay.
    /// </summary>
    IEnumerator count5()
    {
        yield return new WaitForSeconds(2.0f);
        LevelMusic.SetActive(true);
    }



    void GameIsOn()
    {   
        if (gameOn)
            {
                GameOn ();
        
            }







    }

    
    void GameOn ()
    {

        

        if (GameObject.FindWithTag("Head") != null)
        {
            GameObject objectWithHeadTag = GameObject.FindWithTag("Head");
            headHitManager = objectWithHeadTag.GetComponent<HeadHitManager>();

            // This is an exact comparison. It works because HeadHitManager clamps negative health
            // back to 0. Checking UfoIsAlive stops a late player death from overriding a UFO loss.
            if (headHitManager.health == 0f && PlayerIsAlive && UfoIsAlive)
            {
                Debug.Log("GAME MANAGER: VR Player health is " + headHitManager.health+" UFO WON!!!");
                PlayerIsAlive=false;
                CanShoot = false;
                CanShutDown = true;
                //SHOW START UFO! GameOver screen.
                StartUfo.SetActive(true);
                WinText.SetActive(true);
                LoseTextVR.SetActive(true);
            }
        }
        if (GameObject.FindWithTag("RcontrollerGun") != null)
        {
            GameObject objectWithRcontrollerGunTag = GameObject.FindWithTag("RcontrollerGun");
            laserGunManager = objectWithRcontrollerGunTag.GetComponent<LaserGunManager>();
            

            }
        if (GameObject.FindWithTag("LcontrollerGun") != null)
        {
            GameObject objectWithLcontrollerGunTag = GameObject.FindWithTag("LcontrollerGun");
            laserGunManagerL = objectWithLcontrollerGunTag.GetComponent<LaserGunManagerL>();
            

        }


        if (GameObject.FindWithTag("UFO") != null)
        {
            GameObject objectWithUFOTag = GameObject.FindWithTag("UFO");
            ufoHitManager = objectWithUFOTag.GetComponent<UFOHitManager>();

            // GameOn is only reached when an "RcontrollerGun" object exists, so laserGunManager has
            // been assigned just above.
            laserGunManager.managerCanShoot = CanShoot;
            ufoLaserGunManager = objectWithUFOTag.GetComponent<UFOLaserGunManager>();
            ufoLaserGunManager.managerCanShoot = CanShoot;

            //trigger outputs independently
            if (GameObject.FindWithTag("LcontrollerGun") != null)
            {
                laserGunManagerL.managerCanShoot = CanShoot;
            }

        }




        // This reuses the ufoHitManager found in the block above. The player-win branch mirrors
        // the UFO-win branch.
        if (GameObject.FindWithTag("UFO") != null)
        if (ufoHitManager.ufoHealth == 0f && UfoIsAlive && PlayerIsAlive)
            {
                UfoIsAlive = false;
                CanShoot = false;
                CanShutDown = true;
                Debug.Log("GAME MANAGER: UFO health is " + ufoHitManager.ufoHealth+" VR PLAYER WON!!!");
                //SHOW START UFO! GameOver screen.
                StartUfo.SetActive(true);
                WinTextVR.SetActive(true);
                LoseText.SetActive(true);
            }


    }

    /// <summary>
    /// Only the right gun's flags are read. A restart can come either from pointing at the start
    /// UFO or from the start button.
    /// </summary>
    void RestartExit()
    {
        //Restart by trigger+Audio

        if (GameObject.FindWithTag("RcontrollerGun") != null)
        {
            if (GameObject.FindWithTag("RcontrollerGun").GetComponent<LaserGunManager>().StartUfoTriggered == true && startUfoRunned == false)
            {
                startUfoRunned = true;
                Debug.Log("Game restart play audio by GameManager");
                RestartAudio.Play();
                StartCoroutine(Restart());
            }

        
            // headShotRunned is set before EndGame checks CanShutDown, so a head selection made
            // before a winner exists is used up without shutting down.
            if (GameObject.FindWithTag("RcontrollerGun").GetComponent<LaserGunManager>().HeadShotTriggered == true && headShotRunned == false)
            {
                headShotRunned = true;
                Debug.Log("Game SHUTDOWN play audio by GameManager");
                EndGame();
                
                
            }

        
            if (GameObject.FindWithTag("RcontrollerGun").GetComponent<LaserGunManager>().StartButtonTriggered == true && startButtonRunned == false)
            {
                 startButtonRunned = true;
                 Debug.Log("StartButtonTriggered");
                 RestartAudio.Play();
                 StartCoroutine(Restart());
            }
        
        }







        
    }

    /// <summary>
    /// A restart reloads the whole game scene after 3 seconds, so every field here returns to its
    /// initial value.
    /// </summary>
    IEnumerator Restart()
    {
        yield return new WaitForSeconds(3.0f);

        Debug.Log("Game restart by GameManager");
        SceneManager.LoadScene("UFO Async VR Shooter");
        
    }



    void EndGame()
    {
        // Shutdown is allowed only after a winner exists, and isShutDown blocks it once the scene
        // switch has happened.
        if(isShutDown == false && CanShutDown == true)
        {
        shutDownVisor.SetActive(true);
        ShutDownAudio.Play();
        StartCoroutine(EndScene());

        }
        
    }

    /// <summary>
    /// The half-second wait gives the visor and the shutdown sound time to show before "EndScene"
    /// loads.
    /// </summary>
    IEnumerator EndScene()
    {
        yield return new WaitForSeconds(0.5f);
        
        Debug.Log("Game SHUTDOWN by GameManager");
        isShutDown = true;
        SceneManager.LoadScene("EndScene");
        

    }
}

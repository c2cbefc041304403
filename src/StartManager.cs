/*
 * Controls the start scene. The start object is shown only while objects tagged "Lcontroller" and
 * "RcontrollerGun" both exist; otherwise a no-controllers notice is shown. The right gun's latched
 * selections either load the game scene after 3 seconds or show the shutdown visor and then load
 * "EndScene".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;




public class StartManager : MonoBehaviour

{
    
    public bool GameStarted;
    public GameObject StartObj;
    public GameObject noControllers;

    

    public bool CanShoot;
    public bool gameOn;

    

    public bool startUfoSelected;
    public bool isShutDown;

    public GameObject shutDownVisor;


    public bool isFirstStart;
    public AudioSource RestartAudio;
    public AudioSource ShutDownAudio;

    //trigger runner Bool
    bool startUfoRunned;
    /// <summary>
    /// Each latch stops the right gun's persistent trigger flag from restarting its action on every
    /// frame.
    /// </summary>
    bool headShotRunned;
    bool startButtonRunned;


    //Player death bools
    public bool PlayerIsAlive = true;
    public bool UfoIsAlive = true;

    public float StartDelay = 2.0f;
    public float CountDelay = 2.0f;





    private HeadHitManager headHitManager;
    private UFOHitManager ufoHitManager;
    private LaserGunManager laserGunManager;
    private UFOLaserGunManager ufoLaserGunManager;



    void Start()
    {
      isFirstStart = true;

      StartObj.SetActive(false);
      noControllers.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame, so if a controller disappears the start object is hidden
        // again and the notice reappears.
        if (GameObject.FindWithTag("Lcontroller") != null && GameObject.FindWithTag("RcontrollerGun") != null)
        {
          RestartExit();

          noControllers.SetActive(false);
          StartObj.SetActive(true);
          isFirstStart = false;
          GameStarted = false;
          

          
            

        }
        else
        {
          noControllers.SetActive(true);
          StartObj.SetActive(false);
        }

        
        
    }



    void RestartExit()
    {



        if (GameObject.FindWithTag("RcontrollerGun") != null)
        {
            if (GameObject.FindWithTag("RcontrollerGun").GetComponent<LaserGunManager>().StartUfoTriggered == true && startUfoRunned == false)
            {
                startUfoRunned = true;
                Debug.Log("Game restart play audio by GameManager");
                RestartAudio.Play();
                StartCoroutine(Restart());
            }

        
            // Unlike the game scene, there is no winner requirement here, so a head selection
            // shuts down immediately.
            if (GameObject.FindWithTag("RcontrollerGun").GetComponent<LaserGunManager>().HeadShotTriggered == true && headShotRunned == false)
            {
                headShotRunned = true;
                Debug.Log("Game SHUTDOWN play audio by GameManager");
                ShutDownAudio.Play();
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
    /// The 3-second wait leaves time for RestartAudio before the game scene loads.
    /// </summary>
    IEnumerator Restart()
    {
        yield return new WaitForSeconds(3.0f);
        
        Debug.Log("Game restart by GameManager");
        SceneManager.LoadScene("UFO Async VR Shooter");

    }



    /// <summary>
    /// The visor and the sound start at once, but the scene switch waits half a second.
    /// </summary>
    void EndGame()
    {
        shutDownVisor.SetActive(true);
        ShutDownAudio.Play();
        StartCoroutine(EndScene());
        
    }

    IEnumerator EndScene()
    {
        yield return new WaitForSeconds(0.5f);
        // Only the first EndScene to finish switches the scene.
        if(isShutDown == false)
        {
        Debug.Log("Game SHUTDOWN by GameManager");
        isShutDown = true;
        SceneManager.LoadScene("EndScene");

        }
        
        
        

    }
}

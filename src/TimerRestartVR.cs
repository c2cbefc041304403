using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class TimerRestartVR : MonoBehaviour
{

    public float restartTime = 20f;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(RestartTimer());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator RestartTimer()
    {
        yield return new WaitForSeconds(restartTime);
        
        // Loads "FIVRlogoVR" after restartTime seconds of scaled time, 20 by default.
        SceneManager.LoadScene("FIVRlogoVR");
        
    }
}

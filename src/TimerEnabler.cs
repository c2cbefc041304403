using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class TimerEnabler : MonoBehaviour
{

    public GameObject obj;
    public float startTime = 20f;
  

    // Start is called before the first frame update
    void Start()
    {
        // The object is hidden in this frame and shown after startTime seconds, 20 by default.
        // WaitForSeconds uses scaled time, so slow motion lengthens the wait.
        StartCoroutine(EnableTimer());
        obj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator EnableTimer()
    {
        yield return new WaitForSeconds(startTime);
        
        obj.SetActive(true);
        
    }
}

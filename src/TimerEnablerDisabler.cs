/*
 * Hides obj right away, then starts two independent timers that show it after enableTime seconds
 * and hide it after disableTime seconds. If enableTime is smaller than disableTime, obj is visible
 * only between the two. If disableTime is smaller, obj is hidden first and then stays shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class TimerEnablerDisabler : MonoBehaviour
{

    public GameObject obj;
    public float enableTime;
    public float disableTime;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EnableTimer());
        StartCoroutine(DisableTimer());
        obj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator EnableTimer()
    {
        yield return new WaitForSeconds(enableTime);
        
        obj.SetActive(true);
        
    }

    IEnumerator DisableTimer()
    {
        yield return new WaitForSeconds(disableTime);
        
        obj.SetActive(false);
        
    }




}

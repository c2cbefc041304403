/*
 * Holds the UFO's health and takes 10 damage per player laser hit. While a player laser stays
 * inside its trigger, time slows down. Every frame it eases Time.timeScale back toward 1 and
 * pushes ufoHealth to the UFOHealthBarManager on the object tagged "UFO".
 */
using UnityEngine;
using System.Linq;


public class UFOHitManager : MonoBehaviour
{
    public float ufoHealth = 100;

    public float LaserHitDamage = 10f;

    public float slowdownFactor = 0.2f;
    public float minSlowdownFactor = 0.5f;
    public float slowdownLenght = 2f;

    private UFOHealthBarManager childScript;

    void Update()
    {
        //Slow motion from shooting UFO

        Time.timeScale += (1f / slowdownLenght) * Time.unscaledDeltaTime;
        Time.timeScale = Mathf.Clamp(Time.timeScale, minSlowdownFactor, 1f);


        //Draw healthbar on screen through health variable


        GameObject objectWithHealthBarTag = GameObject.FindWithTag("UFO");
        childScript = objectWithHealthBarTag.GetComponent<UFOHealthBarManager>();

        childScript.curHealth = ufoHealth;

        
    }

    //Do slowdown
    public void DoSlowmotion()
    {
        Time.timeScale = slowdownFactor;
    }

    //time affectors when shooting
    void OnTriggerStay(Collider col)
    {
        if (col.tag == "Laser")
        {

            Time.timeScale = slowdownFactor;


        }

    }


    //Do damage by laser weapon

    void OnCollisionEnter(Collision col)
    {
        // GameManager ends the round on ufoHealth == 0. With the defaults, that takes exactly ten
        // hits (100 - 10 × 10).
        if(col.gameObject.CompareTag("Laser") && ufoHealth > 0)
        {
            Debug.Log("UFO hit and damege taken");
            ufoHealth -=LaserHitDamage;
        }

        


    }







    

}

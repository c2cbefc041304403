/*
 * Holds the player's head health and applies damage when UFO lasers or missiles hit it. While a
 * UFO laser stays inside its trigger, time slows down. Every frame it eases Time.timeScale back
 * toward 1 and pushes health into the HealthBarManager on the object tagged "Head".
 */
using UnityEngine;
using System.Linq;


public class HeadHitManager : MonoBehaviour
{
    public float health = 100;

    public float LaserHitDamage = 10f;
    public float MissileHitDamage = 30f;

    public float slowdownFactor = 0.2f;
    public float minSlowdownFactor = 0.5f;
    public float slowdownLenght = 2f;

    private HealthBarManager childScript;

    void Update()
    {
        //Slow motion from shooting Head

        Time.timeScale += (1f / slowdownLenght) * Time.unscaledDeltaTime;
        Time.timeScale = Mathf.Clamp(Time.timeScale, minSlowdownFactor, 1f);


        //Draw healthbar on screen through health variable


        GameObject objectWithHealthBarTag = GameObject.FindWithTag("Head");
        childScript = objectWithHealthBarTag.GetComponent<HealthBarManager>();

        childScript.curHealth = health;

        // This clamp runs after the bar has been updated, so the bar picks up the clamped value on
        // the next frame. Example: a missile at 10 health leaves -20, which becomes 0.
        if (health < 0)
        {
            health = 0;
        }

        
    }

    //Do slowdown
    public void DoSlowmotion()
    {
        Time.timeScale = slowdownFactor;
    }

    //time affectors when shooting
    void OnTriggerStay(Collider col)
    {
        if (col.tag == "UFOLaser")
        {

            Time.timeScale = slowdownFactor;


        }

    }


    //Do damage by laser weapon

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.CompareTag("UFOLaser") && health > 0)
        {
            Debug.Log("hit and damege taken");
            health -=LaserHitDamage;
        }

        if(col.gameObject.CompareTag("Missile") && health > 0)
        {
            Debug.Log("missile hit and damege taken");
            health -=MissileHitDamage;
        }


    }





    

}

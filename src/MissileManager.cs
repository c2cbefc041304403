/*
 * Moves a homing missile toward the object tagged "Head" that it finds at start, and turns two eye
 * objects to face that target. When it hits anything, it leaves a particle effect and destroys
 * itself.
 */
using UnityEngine;

public class MissileManager : MonoBehaviour
{
    public bool CanChase;
    public GameObject eye1;
    public GameObject eye2;
    public ParticleSystem particlesInObject;

    

    private GameObject target;
    public float speed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Head");

       
    }

    // Update is called once per frame
    void Update()
    {
        if (CanChase == true)
        {
        // Time.deltaTime is scaled, so slow motion slows the missile too. At speed 1 it moves one
        // unit per scaled second.
        var step = speed * Time.deltaTime; // calculate distance to move
        // The missile moves along its current facing and only then turns to face the target, so
        // each frame it travels along last frame's heading.
        gameObject.transform.Translate(Vector3.forward * step);
        gameObject.transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);

        eye1.transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
        eye2.transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);

        }



    }

     void OnCollisionEnter(Collision col)
    {
        Debug.Log("Missile Hit Something");
        Instantiate(particlesInObject, transform.position, transform.rotation);
        DestroyObject(gameObject);
        
        

        

    }
}

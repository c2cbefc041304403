using UnityEngine;

/// <summary>
/// A fired bolt that bursts into particles on its first contact.
/// </summary>
public class LaserManager : MonoBehaviour
{
    
    public ParticleSystem particlesInObject;
    public float Destroytime = 3f;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Destroy(this.gameObject, Destroytime);
        
        

    }
    void OnCollisionEnter(Collision other)
    {

        // The effect spawns where the bolt is, and the bolt is removed so it can collide only
        // once.
        Instantiate(particlesInObject, transform.position, transform.rotation);
        DestroyObject(gameObject);


    }


}

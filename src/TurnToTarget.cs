using UnityEngine;

public class TurnToTarget : MonoBehaviour

{
    public GameObject target;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    

        // Snaps to face the target every frame, with no smoothing. Up stays aligned with world up.
        transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);

        

    }
}

using UnityEngine;

public class TurnToTargetHoldY : MonoBehaviour
{
    public GameObject target;
    public GameObject attachPoint;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       transform.position = attachPoint.transform.position;
      var targetRotation = Quaternion.LookRotation (target.transform.position - transform.position).eulerAngles;
      // The t value is unscaledDeltaTime, so turning speed ignores slow motion. At 90 fps, about
      // 1% of the remaining angle is covered per frame.
      transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(targetRotation), Time.unscaledDeltaTime);
      
      
      
       // Pitch and roll are zeroed after the slerp, leaving only rotation about Y.
       transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);

    }
}

using UnityEngine;

public class MultiDisplayManager : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("displays connected: " + Display.displays.Length);
        // The second display, for spectators, is activated only when one is connected. Display 0
        // is always active.
        if (Display.displays.Length > 1)
        {
            Display.displays[1].Activate();
        }

    
    }

    // Update is called once per frame
    void Update()
    {
        
        
            
            
        
    }


}

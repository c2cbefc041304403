using UnityEngine;

public class RageQuitESC : MonoBehaviour
{
    

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown("escape"))
        {
            
            Debug.Log("RageQuit");
            // Application.Quit has no effect in the Editor.
            Application.Quit();

            
            
        } 
        
    }
}

using UnityEngine;
using System.Linq;


/// <summary>
/// Scales both UFO bars along X by curHealth/maxHealth, e.g. 40/100 gives 0.4.
/// </summary>
public class UFOHealthBarManager : MonoBehaviour
{

    //draw healthbar on screen based on health bar value
    public float maxHealth = 100;
    public float curHealth;

    public GameObject HealthBar; //seen from HMD
    public GameObject ScreenHealthBar; //seen from second view, viewers.

    // Start is called before the first frame update
    void Start()
    {
        // UFOHitManager overwrites curHealth every frame after this.
        curHealth = maxHealth;
        
    }

    // Update is called once per frame
    void Update()
    {
        Decreasehealth();
        
    }

    void Decreasehealth()
    {
        float calc_health = curHealth / maxHealth;
        SetHealthBar(calc_health);
    }


    private void SetHealthBar(float myHealth)
    {
        HealthBar.transform.localScale = new Vector3(myHealth, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        // ScreenHealthBar keeps its own Y and Z, so each bar keeps its own height and depth.
        ScreenHealthBar.transform.localScale = new Vector3(myHealth, ScreenHealthBar.transform.localScale.y, ScreenHealthBar.transform.localScale.z);
    }


}

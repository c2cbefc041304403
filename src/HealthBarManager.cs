using UnityEngine;
using System.Linq;


/// <summary>
/// Scales both bars along X by curHealth/maxHealth, e.g. 70/100 gives 0.7.
/// </summary>
public class HealthBarManager : MonoBehaviour
{

    //draw healthbar on screen based on health bar value
    public float maxHealth = 100;
    public float curHealth;

    public GameObject HealthBar; //seen from HMD
    public GameObject HealthBar2; //seen from second view, viewers.
    
    


    // Start is called before the first frame update
    void Start()
    {
        // HeadHitManager overwrites curHealth every frame after this.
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
        // HealthBar2 keeps its own Y and Z, so each bar keeps its own height and depth.
        HealthBar2.transform.localScale = new Vector3(myHealth, HealthBar2.transform.localScale.y, HealthBar2.transform.localScale.z);
    }


}

/*
 * A button toggles a mixed-reality view. Turning it on hides the menu object, shows the two
 * environment renderers and turns rend's mesh inside out. Turning it off reverses all three steps.
 * The flip negates every normal and reverses the winding of every triangle, so applying it twice
 * restores the original mesh.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class MRGlobeManager : MonoBehaviour
{
    public bool MR_enabled = false;
    /// <summary>
    /// Set true on the first enable and never cleared, so from then on only MR_enabled decides
    /// which branch runs.
    /// </summary>
    bool MR_isenabled = false;

    public GameObject rend;
    public GameObject rend2;

    public Button yourButton;
    public GameObject objToDisable;


    // Start is called before the first frame update
    void Start()
    {
        //menu for hidding env mesh

        Button btn = yourButton.GetComponent<Button>();
        // Both environment meshes stay hidden until the button is first clicked.
        rend.gameObject.GetComponent<Renderer>().enabled = false;
        rend2.gameObject.GetComponent<Renderer>().enabled = false;

        btn.onClick.AddListener(OnClick);
        

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnClick ()
    {
        if (MR_enabled == false)
        {
            //MENU
            objToDisable.SetActive(false);

            //ENVASSET
            Debug.Log("MR Enabled");
            MR_enabled = true;
            rend.gameObject.GetComponent<Renderer>().enabled = true;
            rend2.gameObject.GetComponent<Renderer>().enabled = true;
            MR_isenabled = true;

            MeshFilter filter = rend.gameObject.GetComponent(typeof(MeshFilter)) as MeshFilter;
            if (filter != null)
            {
            // Reading MeshFilter.mesh gives this object its own mesh instance, so the flip affects
            // only this object.
            Mesh mesh = filter.mesh;     
            
            Vector3[] normals = mesh.normals;
            for (int i = 0; i < normals.Length; i++)
                normals[i] = -normals[i];
            mesh.normals = normals;
                
            for (int m = 0; m < mesh.subMeshCount; m++)                          // if is has subMeshes
                {
                // Swapping the first two indices reverses each triangle's winding. Example: (a, b,
                // c) becomes (b, a, c), so the faces are visible from the inside.
                int[] triangles = mesh.GetTriangles(m);                          // invert triangles
                for (int i = 0; i < triangles.Length; i += 3)
                {
                    int temp = triangles[i + 0];
                    triangles[i + 0] = triangles[i + 1];
                    triangles[i + 1] = temp;
                }
                mesh.SetTriangles(triangles, m);
                }
            }


            



        }
        else if ( MR_enabled == true && MR_isenabled == true)
        {
            objToDisable.SetActive(true);

            //ENVASSET
            Debug.Log("MR Disabled");
            rend.gameObject.GetComponent<Renderer>().enabled = false;
            rend2.gameObject.GetComponent<Renderer>().enabled = false;
            MR_enabled = false;
            
            // This is the same flip as in the enable branch. Because it runs a second time, the
            // mesh goes back to its original orientation.
            MeshFilter filter = rend.gameObject.GetComponent(typeof(MeshFilter)) as MeshFilter;
            if (filter != null)
            {
            Mesh mesh = filter.mesh;     
            
            Vector3[] normals = mesh.normals;
            for (int i = 0; i < normals.Length; i++)
                normals[i] = -normals[i];
            mesh.normals = normals;
                
            for (int m = 0; m < mesh.subMeshCount; m++)                          // if is has subMeshes
                {
                int[] triangles = mesh.GetTriangles(m);                          // invert triangles
                for (int i = 0; i < triangles.Length; i += 3)
                {
                    int temp = triangles[i + 0];
                    triangles[i + 0] = triangles[i + 1];
                    triangles[i + 1] = temp;
                }
                mesh.SetTriangles(triangles, m);
                }
            }


            

        }
        

        

    }
}

/*
 * Each frame tracks trex at x+9.3 and z-3, keeping its own height.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        transform.position = new Vector3(trex.transform.position.x + 9.3f, transform.position.y, trex.transform.position.z - 3f);

    }

    public GameObject trex;
}

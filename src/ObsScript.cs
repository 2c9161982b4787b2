/*
 * Destroys its object once timeUntil, grown by frame time, reaches 4 seconds.
 */
using UnityEngine;

public class ObsScript : MonoBehaviour
{

    public float timeUntil;

    void Start()
    {
        
    }

    void Update()
    {
        timeUntil += Time.deltaTime;
        if(timeUntil >= 4)
        {
            Destroy(gameObject);
        }
    }
}

/*
 * Streams ground tiles and obstacles along z around the dino. Start lays amtPlane tiles end to
 * end. Update then adds one tile at the far end and destroys the oldest whenever the player
 * advances far enough, so activeTiles stays first-in first-out. A separate timer drops a cactus
 * ahead of the dino every 1 or 2 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaneGenerator : MonoBehaviour
{
    public GameObject[] tilePrefabs;
    public GameObject[] obsPrefabs;

    private float Tlength = 8.8f; //length of each tile
    private int amtPlane = 6; //amount of tiles rendered at once
    private float delZone = 10f; //delete zone
    public GameObject dino;
    Transform playerpos;
    private float spawnloc;

    private int lastIndex;

    private float timer = 0.0f;

    List<GameObject> activeTiles;
    void Start()
    {
        activeTiles = new List<GameObject>();
        playerpos = dino.transform;

        for (int i=0; i < amtPlane; i++)
        {
            SpawnTile();
        }

        // The int overload excludes the maximum, so the wait is 1 or 2 seconds.
        randomSpawnTime = Random.Range(1, 3);

    }

    private float obsSpawnTimer = 0;
    private float randomSpawnTime;

    void Update()
    {
        obsSpawnTimer += Time.deltaTime;

        if(obsSpawnTimer >= randomSpawnTime)
        {
            Debug.Log("ACTIVE");
            SpawnCactus();
            obsSpawnTimer = 0;
            randomSpawnTime = Random.Range(1, 3);
        }

        // After the first six tiles spawnloc is 52.8, so this fires once z passes 10. The next
        // tile moves the threshold to 18.8.
        if (playerpos.position.z - delZone > spawnloc - amtPlane * Tlength)
        {
            SpawnTile();
            DeleteTile();
        }
    }

    private void SpawnTile ()
    {
        GameObject go;
        go = Instantiate(tilePrefabs[0]);
        go.transform.SetParent(transform);
        go.transform.position = Vector3.forward * spawnloc;
        spawnloc += Tlength;
        activeTiles.Add(go);
    }


    private void DeleteTile()
    {
        Destroy(activeTiles[0]);
        activeTiles.RemoveAt(0);
    }

    public void SpawnCactus()
    {
        GameObject go;
        go = Instantiate(obsPrefabs[PrefabIndex()]);
        go.transform.SetParent(transform);
        go.transform.position = new Vector3(dino.transform.position.x, 0, dino.transform.position.z + 9);

    }


    int PrefabIndex()
    {
        int ranIndex = lastIndex;
        // Rerolls until the pick differs from the previous one. lastIndex starts at 0.
        while(ranIndex == lastIndex)
        {
            ranIndex = Random.Range(0, obsPrefabs.Length);
        }
        lastIndex = ranIndex;
        return ranIndex;
    }
}

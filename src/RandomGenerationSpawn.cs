/*
 * Spawns a random prefab from mob at a random spawn point, at most once every cadence seconds. The
 * first spawn comes cadence seconds after Start.
 */
using UnityEngine;

public class RandomGenerationSpawn : MonoBehaviour
{
    public Transform[] point;
    public GameObject[] mob;
    public float cadence;
    private float nextSpawn;
    private int spawnPointIndex;

    void Start()
    {
        nextSpawn += Time.time + cadence;
    }
    void Update()
    {
        // Integer Range excludes its upper bound, so indices stay valid, but each array needs at
        // least one element.
        spawnPointIndex = Random.Range(0, point.Length);
        int index = Random.Range(0, mob.Length);
        if (Time.time >= nextSpawn)
        {
            Instantiate(mob[index], point[spawnPointIndex].position, Quaternion.identity);
            nextSpawn = Time.time + cadence;
            
            
        }
        
    }
}

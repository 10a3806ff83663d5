/*
 * Spawns enemies from one of three spawn points, which is picked at random once in Start and never
 * changes. One enemy appears immediately. Further enemies come on a cooldown, but only while the
 * player is inside a distance band around the spawner and the enemyPref transform is away from the
 * chosen point. The cooldown timer keeps running whether or not the player is in the band.
 */
using UnityEngine;

public class E_Spawner: MonoBehaviour
{

    public Transform spawnpoint1;
    public Transform spawnpoint2;
    public Transform spawnpoint3;
    public GameObject enemyPrefab;
    public Transform enemyPref;
    public Transform player;
    public float maxdistaceToRespawn = 20f;
    public float mindistaceToRespawn = 15f;
    private float spawnerSelector;
    public float SpawnCoolDown = 7.5f;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").transform;
        timer = 0;
        // The int overload returns 0, 1 or 2, so each spawn point has one chance in three.
        spawnerSelector = Random.Range(0, 3);

        // timer was just set to 0, so only the selector test matters here, and exactly one of the
        // three branches spawns an enemy at start.
        if (spawnerSelector == 0 && timer <= 1f){
            Instantiate(enemyPrefab, spawnpoint1.position, Random.rotation).GetComponent<Rigidbody2D>();
        }

        if (spawnerSelector == 1 && timer <= 1f){
            Instantiate(enemyPrefab, spawnpoint2.position, Random.rotation).GetComponent<Rigidbody2D>();
        }


        if (spawnerSelector == 2 && timer <= 1f){
            Instantiate(enemyPrefab, spawnpoint3.position, Random.rotation).GetComponent<Rigidbody2D>();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is measured in the XY plane only; any z difference is ignored.
        float ply_distance = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0).magnitude;
        timer += Time.deltaTime;

        // With the defaults the player must be 15 to 20 units away, bounds included. Outside the
        // band spawning pauses but the timer does not, so a player who enters the band after a
        // long absence triggers a spawn on that frame.
        if (ply_distance <= maxdistaceToRespawn && ply_distance >= mindistaceToRespawn)
        {
            if (spawnerSelector == 0)
            {
                float enemyToSpawn = new Vector3(enemyPref.position.x - spawnpoint1.position.x, enemyPref.position.y - spawnpoint1.position.y, 0).magnitude;

                // Spawns only after 7.5 s and only while enemyPref is more than 4 units from the
                // point. Resetting timer starts the next cooldown.
                if (timer >= SpawnCoolDown && enemyToSpawn > 4f)
                {
                    Instantiate(enemyPrefab, spawnpoint1.position, Random.rotation).GetComponent<Rigidbody2D>();
                    timer = 0f;
                }

            }

            if (spawnerSelector == 1)
            {
                float enemyToSpawn = new Vector3(enemyPref.position.x - spawnpoint2.position.x, enemyPref.position.y - spawnpoint2.position.y, 0).magnitude;

                if (timer >= SpawnCoolDown && enemyToSpawn > 4f)
                {
                    Instantiate(enemyPrefab, spawnpoint2.position, Random.rotation).GetComponent<Rigidbody2D>();
                    timer = 0f;
                }
            }
            if (spawnerSelector == 2)
            {
                float enemyToSpawn = new Vector3(enemyPref.position.x - spawnpoint3.position.x, enemyPref.position.y - spawnpoint3.position.y, 0).magnitude;

                if(timer >= SpawnCoolDown && enemyToSpawn > 4f)
                {   
                    Instantiate(enemyPrefab, spawnpoint3.position, Random.rotation).GetComponent<Rigidbody2D>();
                    timer = 0f;
                }
            }
                
        }
    }
}

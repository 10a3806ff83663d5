/*
 * Every 10 seconds, spawns one of five power-up prefabs, chosen at random, at one of twelve spawn
 * points, also chosen at random. The spawn position is shifted by a random whole-unit offset of up
 * to 2 in x and y. timer carries the wait between spawns, and the prefabs and spawn points are
 * assigned in the Inspector.
 */
using UnityEngine;

public class Power_ups_spawner : MonoBehaviour
{
    int powerUpSelector;
    int spawnerSelector;
    float timer;
    GameObject selectedPowerUp;
    public GameObject explosive_bullet;
    public GameObject piercing_bullet;
    public GameObject blitz_attack;
    public GameObject extra_life;
    public GameObject oil;
    Transform selectedSpawner;
    public Transform spawnpoint1;
    public Transform spawnpoint2;
    public Transform spawnpoint3;
    public Transform spawnpoint4;
    public Transform spawnpoint5;
    public Transform spawnpoint6;
    public Transform spawnpoint7;
    public Transform spawnpoint8;
    public Transform spawnpoint9;
    public Transform spawnpoint10;
    public Transform spawnpoint11;
    public Transform spawnpoint12;
    /// <summary>
    /// Random whole-unit offsets added to the chosen spawn point's position.
    /// </summary>
    int xOffset;
    int yOffset;
   
    // Start is called before the first frame update
    void Start()
    {
        // Starting at the threshold makes the first spawn happen on the first Update instead of
        // after 10 seconds.
        timer = 10;
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer + Time.deltaTime;
        if (timer >= 10)
        {
            // The int overload of Random.Range excludes its max, so this yields 1 to 5, one value
            // per case below.
            powerUpSelector = Random.Range(1, 6);
            switch(powerUpSelector)
            {
                case 1:
                    selectedPowerUp = explosive_bullet;
                    break;
                case 2:
                    selectedPowerUp = piercing_bullet;
                    break;
                case 3:
                    selectedPowerUp = blitz_attack;
                    break;
                case 4:
                    selectedPowerUp = extra_life;
                    break;
                case 5:
                    selectedPowerUp = oil;
                    break;
            }
            // Yields 1 to 12, matching the twelve spawn point cases.
            spawnerSelector = Random.Range(1, 13);
            switch(spawnerSelector)
            {
                case 1:
                    selectedSpawner = spawnpoint1;
                    break;
                case 2:
                    selectedSpawner = spawnpoint2;
                    break;
                case 3:
                    selectedSpawner = spawnpoint3;
                    break;
                case 4:
                    selectedSpawner = spawnpoint4;
                    break;
                case 5:
                    selectedSpawner = spawnpoint5;
                    break;
                case 6:
                    selectedSpawner= spawnpoint6;
                    break;
                case 7:
                    selectedSpawner = spawnpoint7;
                    break;
                case 8:
                    selectedSpawner = spawnpoint8;
                    break;
                case 9:
                    selectedSpawner = spawnpoint9;
                    break;
                case 10:
                    selectedSpawner = spawnpoint10;
                    break;
                case 11:
                    selectedSpawner = spawnpoint11;
                    break;
                case 12:
                    selectedSpawner = spawnpoint12;
                    break;
            }
            // Each offset is an integer from -2 to 2. For example, -1 and 2 place the pickup one
            // unit left of and two units above the spawn point.
            xOffset = Random.Range(-2, 3);
            yOffset = Random.Range(-2, 3);
            Instantiate(selectedPowerUp, selectedSpawner.transform.position + new Vector3(xOffset, yOffset, 0), Quaternion.identity);
            // Resetting to 0 rather than subtracting 10 drops any overshoot past 10 seconds, so
            // the next spawn comes a full 10 seconds later.
            timer = 0;
        }
    }
}

/*
 * After a two-second delay and then every three seconds, spawns a clone of one of five obstacle
 * prefabs at spawnLocation, picked uniformly at random.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnObstacle : MonoBehaviour
{
    List<GameObject> obstacles = new List<GameObject>();
    public GameObject normalObstacle;
    public GameObject highObstacle;
    public GameObject veryHighObstacle;
    public GameObject lowObstacle;
    public GameObject veryLowObstacle;
    public Vector2 spawnLocation;
    int element;
    GameObject selection;



    void Start()
    {
        {
            AddObjects();
            // Spawn is found by its name string, so renaming that method stops spawning without
            // any compile error.
            InvokeRepeating("Spawn", 2f, 3f);
        }
    }


    void Update()
    {
    }

    void AddObjects()
    {
        {
            obstacles.Add(normalObstacle);
            obstacles.Add(highObstacle);
            obstacles.Add(veryHighObstacle);
            obstacles.Add(lowObstacle);
            obstacles.Add(veryLowObstacle);
        }
    }

    void Spawn()
    {
        {
            // With five prefabs, Range(0, 5) returns 0 to 4, so every listed prefab can be chosen.
            element = Random.Range(0, obstacles.Count);
            selection = obstacles[element];
            GameObject go = Instantiate(selection, spawnLocation, Quaternion.identity);
            go.name = selection.name;
        }
    }
}

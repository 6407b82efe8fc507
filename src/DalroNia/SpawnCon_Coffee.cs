/*
 * Moves the existing coffee objects to distinct random spawn points, drawing indices without
 * replacement. There must be at least as many spawn points as objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalroNia
{
    public class SpawnCon_Coffee : MonoBehaviour
    {
        public GameObject[] coffeePrefab;
        public Transform[] coffeeSpawns;
        List<int> spawnIndex = new List<int>();

        void Awake()
        {
            for (int i = 0; i < coffeeSpawns.Length; i++)
            {
                spawnIndex.Add(i);
            }

            for (int x = 0; x < coffeePrefab.Length; x++)
            {
                int drawn = Random.Range(0, spawnIndex.Count);
                int spawn = spawnIndex[drawn];
                spawnIndex.RemoveAt(drawn);
                // Repositions the referenced objects themselves instead of instantiating copies,
                // so each object in coffeePrefab ends up at one spawn point.
                coffeePrefab[x].transform.position = coffeeSpawns[spawn].position;
            }
        }
    }
}

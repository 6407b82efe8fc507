/*
 * Instantiates one copy of each tool prefab at its own random spawn point. Used indices are
 * removed from the list, so two tools never share a point, which requires at least as many spawn
 * points as prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalroNia
{
    public class SpawnCon_Tools : MonoBehaviour
    {
        public GameObject[] toolPrefab;
        public Transform[] toolSpawns;
        List<int> spawnIndex = new List<int>();

        void Awake()
        {

            for (int x = 0; x < toolSpawns.Length; x++)
            {
                spawnIndex.Add(x);
            }

            for (int i = 0; i < toolPrefab.Length; i++)
            {
                int drawn = Random.Range(0, spawnIndex.Count);
                int spawn = spawnIndex[drawn];
                spawnIndex.RemoveAt(drawn);

                Instantiate(toolPrefab[i], toolSpawns[spawn].transform.position, Quaternion.identity);
            }
        }
    }
}

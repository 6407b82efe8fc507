/*
 * Puts bean copies at about half of the spawn points, in random order without repeats. Each pass
 * draws and removes one index, and only even passes instantiate.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalroNia
{
    public class SpawnCon_Beans : MonoBehaviour
    {
        public GameObject beanPrefab;
        public Transform[] beanSpawns;
        List<int> index = new List<int>();

        void Awake()
        {
            for (int i = 0; i < beanSpawns.Length; i++)
            {
                index.Add(i);
            }
            for (int x = 0; x < beanSpawns.Length; x++)
            {
                int drawn = Random.Range(0, index.Count);
                int spawn = index[drawn];
                index.RemoveAt(drawn);
                // With 5 spawn points, passes 0, 2 and 4 spawn, giving 3 beans.
                if (x % 2 == 0)
                {
                    Instantiate(beanPrefab, beanSpawns[spawn].transform.position, Quaternion.identity);
                }
            }
        }
    }
}

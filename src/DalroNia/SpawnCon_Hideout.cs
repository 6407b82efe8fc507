/*
 * Instantiates two hideouts at two different randomly chosen transforms. randomIndex redraws both
 * indices recursively until they differ, so at least two transforms are required.
 */
using UnityEngine;

namespace DalroNia
{
    public class SpawnCon_Hideout : MonoBehaviour
    {
        public GameObject hideoutPrefab;
        public Transform[] transforms;
        private int indexOne;
        private int indexTwo;
        void Awake()
        {
            randomIndex();
            Instantiate(hideoutPrefab, transforms[indexOne].transform.position, Quaternion.identity);
            Instantiate(hideoutPrefab, transforms[indexTwo].transform.position, Quaternion.identity);

        }

        private void randomIndex(){
            indexOne = randomIndexOne();
            indexTwo = randomIndexTwo();
            if (indexTwo == indexOne){
                Debug.Log("IndexOne == IndexTwo");
                randomIndex();
            }
        }

        private int randomIndexOne()
        {
            // The integer Random.Range excludes its maximum, so this yields 1..Length, minus one
            // gives 0..Length-1; with 4 transforms, 0 to 3.
            return Random.Range(1,transforms.Length+1) -1;
        }

        private int randomIndexTwo()
        {
            return Random.Range(1,transforms.Length+1) -1;
        }
    }
}

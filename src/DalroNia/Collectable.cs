/*
 * Asset type holding a name, an id that CollectableObject uses as a slot index, and a sprite.
 */
using UnityEngine;
namespace DalroNia
{
    [CreateAssetMenu(fileName = "new Collectable", menuName = "Collectable")]
    public class Collectable : ScriptableObject
    {
        new public string name;
        public int objectId;
        public Sprite sprite;
    }

}

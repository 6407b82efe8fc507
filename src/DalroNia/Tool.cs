/*
 * Asset type for a tool; door controllers compare these as keys by reference.
 */
using UnityEngine;
namespace DalroNia
{
    [CreateAssetMenu(fileName = "new Tool", menuName = "Tool")]
    public class Tool : ScriptableObject
    {
        new public string name;
        public int objectId;
        public Sprite sprite;
    }
}

/*
 * Declares an empty component type with no fields or behavior.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

namespace DalroNia
{
    public class Object_Controller_Beans : MonoBehaviour
    {
        
    }
}

/*
 * Declares an empty component type with no fields or behavior.
 */
using UnityEngine;

namespace TalsaRia
{
    public class BeanCounter : MonoBehaviour
    {
    }
}

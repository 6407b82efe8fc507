using UnityEngine;

/// <summary>
/// Holds no behaviour; both empty callbacks leave the attached object unchanged.
/// </summary>
public class FireSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

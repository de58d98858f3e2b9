using UnityEngine;

/// <summary>
/// Adds one to the raw quaternion z component every frame, so the spin speed follows the frame
/// rate.
/// </summary>
public class AspasMov : MonoBehaviour
{  
    void Start()
    {
        
    }

    void Update()
    {
        Quaternion rotation = transform.rotation;
        rotation.z++;
        transform.rotation = rotation;
    }
}

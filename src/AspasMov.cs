using UnityEngine;

/// <summary>
/// Turns the blades one degree about their own z axis every frame, so the spin speed follows the
/// frame rate.
/// </summary>
public class AspasMov : MonoBehaviour
{  
    void Start()
    {
        
    }

    void Update()
    {
        transform.Rotate(0, 0, 1);
    }
}

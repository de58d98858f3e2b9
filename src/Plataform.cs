/*
 * Destroys any Piece-tagged piece resting inside this trigger that is not being held.
 */
using UnityEngine;

public class Plataform : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        if(other.tag == "Piece" && other.GetComponentInParent<PickablePieces>().isPickable)
        {
            other.GetComponentInParent<PickablePieces>().Destroyd();
        }
    }
}

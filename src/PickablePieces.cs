/*
 * Re-registers itself as the PickUpPieces candidate every physics step inside a
 * PlayerInteractionZone, so it reclaims the slot after another piece clears it; Destroyd removes
 * the piece.
 */
using UnityEngine;

public class PickablePieces : MonoBehaviour
{
    public bool isPickable = true;
    void OnTriggerStay(Collider other)
    {
        if(other.tag == "PlayerInteractionZone"){
            other.GetComponentInParent<PickUpPieces>().ObjetToPickUp = this.gameObject;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if(other.tag == "PlayerInteractionZone"){
            other.GetComponentInParent<PickUpPieces>().ObjetToPickUp = null;
        }
    }
    public void Destroyd()
    {
        Destroy(this.gameObject);
    }
}

/*
 * Registers itself as the pick-up candidate of the PickUpObjet above any PlayerInteractionZone
 * collider it enters, and clears that candidate on exit.
 */
using UnityEngine;

public class PickableObjet : MonoBehaviour
{
    public bool isPickable = true;

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "PlayerInteractionZone")
        {
            other.GetComponentInParent<PickUpObjet>().ObjetToPickUp = this.gameObject;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "PlayerInteractionZone")
        {
            other.GetComponentInParent<PickUpObjet>().ObjetToPickUp = null;
        }
    }
}

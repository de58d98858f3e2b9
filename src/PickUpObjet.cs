/*
 * Lets the player pick up and drop, with E, the object that PickableObjet reports as in reach.
 * Picking parents the object to the interaction zone, snaps it there and makes its rigidbody
 * kinematic without gravity. Dropping unparents it, restores physics and makes it pickable again.
 */
using UnityEngine;

public class PickUpObjet : MonoBehaviour
{
    public GameObject ObjetToPickUp;
    public GameObject PickedObjet;
    public Transform InteractionZone;

    void Update()
    {
        if(ObjetToPickUp!=null && ObjetToPickUp.GetComponent<PickableObjet>().isPickable == true && PickedObjet == null)
        {
           if (Input.GetKeyDown(KeyCode.E))
           {
                PickedObjet =ObjetToPickUp;
                PickedObjet.GetComponent<PickableObjet>().isPickable=false;
                PickedObjet.transform.SetParent(InteractionZone);
                PickedObjet.transform.position = InteractionZone.position;
                PickedObjet.GetComponent<Rigidbody>().isKinematic= true;
                PickedObjet.GetComponent<Rigidbody>().useGravity= false;
                
            }
        }          
        else if (PickedObjet!= null)
        {          
            // Reached only when the pick-up test fails, so while something is held E drops it
            // instead of picking another.
            if (Input.GetKeyDown(KeyCode.E))
            {
                PickedObjet.GetComponent<PickableObjet>().isPickable = true;
                PickedObjet.transform.SetParent(null);
                PickedObjet.GetComponent<Rigidbody>().isKinematic = false;
                PickedObjet.GetComponent<Rigidbody>().useGravity = true;
                PickedObjet = null;
            }
        }
    }
}

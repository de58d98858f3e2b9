/*
 * Lets the player pick up and drop, with E, the piece that PickablePieces reports as in reach.
 * Picking disables the piece's PruebaDeGolpe so its patrol stops, parents it to the interaction
 * zone and makes its rigidbody kinematic; dropping restores physics but leaves the patrol
 * disabled.
 */
using UnityEngine;

public class PickUpPieces : MonoBehaviour
{
    public GameObject ObjetToPickUp;
    public GameObject PickedObjet;
    public Transform InteractionZone;

    void Update()
    {
        if(ObjetToPickUp!=null && ObjetToPickUp.GetComponent<PickablePieces>().isPickable==true && PickedObjet==null){
           if (Input.GetKeyDown(KeyCode.E))
            {
                PickedObjet = ObjetToPickUp;
                PickedObjet.GetComponent<PruebaDeGolpe>().enabled = false;
                PickedObjet.GetComponent<PickablePieces>().isPickable=false;
                PickedObjet.transform.SetParent(InteractionZone);
                PickedObjet.transform.position = InteractionZone.position;
                PickedObjet.GetComponent<Rigidbody>().isKinematic = true;
                PickedObjet.GetComponent<Rigidbody>().useGravity = false;
                
            } 
        }          
        else if (PickedObjet!= null)
        {          
            if (Input.GetKeyDown(KeyCode.E))
            {
                PickedObjet.transform.SetParent(null);
                PickedObjet.GetComponent<Rigidbody>().isKinematic = false;
                PickedObjet.GetComponent<Rigidbody>().useGravity = true;
                // Restoring isPickable lets a Helicoptero or Plataform trigger take the dropped
                // piece; both skip pieces while they are held.
                PickedObjet.GetComponent<PickablePieces>().isPickable=true;
                PickedObjet = null;
            }
        }
    }
}

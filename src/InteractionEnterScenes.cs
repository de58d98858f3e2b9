/*
 * Loads build index 1 when the player's interaction zone is inside and E is pressed that frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InteractionEnterScenes : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "PlayerInteractionZone" && Input.GetKeyDown(KeyCode.E))
        {
            SceneManager.LoadScene(1);
        }
    }
}

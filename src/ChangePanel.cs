/*
 * Wires a button so that clicking it shows one panel and hides another; the listener is added in
 * Start, so btnSelected must be assigned by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePanel : MonoBehaviour
{
    public GameObject panelActivar;
    public GameObject panelDesactivar;
    public Button btnSelected;
    private void Start()
    {
        btnSelected.onClick.AddListener(selectedOption);
    }
    public void selectedOption()
    {
        Debug.Log("Hasta aqui llega"); 
        panelActivar.SetActive(true);
        panelDesactivar.SetActive(false);
    }

}

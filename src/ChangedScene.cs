/*
 * Loads a scene by name whenever its public method is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 
public class ChangedScene: MonoBehaviour
{
    public void changedmenuscene(string scenename)
    {
        Application.LoadLevel(scenename);

    }

}

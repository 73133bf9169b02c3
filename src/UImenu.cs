/*
 * Public methods that quit the application or load a scene by name, logging each action.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class UImenu : MonoBehaviour
{
    void Start()
    {
        
    }


    public void Quit()
    {
        Debug.Log("EXIT");
        Application.Quit();
    }
    public void GoToScene(string scene)
    {
        Debug.Log("depart");
        SceneManager.LoadScene(scene);
    }
}

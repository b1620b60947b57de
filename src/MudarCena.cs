/*
 * Button handlers that load the scene named in the scene field or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MudarCena : MonoBehaviour
{
    public string scene;

    public void OnBtnMudarCena()
    {
        SceneManager.LoadScene(scene);
    }

    public void Sair()
    {
        Application.Quit();
    }
}

/*
 * Button handlers that either load the StretchTuto scene or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public void GotoStretch()
    {
        SceneManager.LoadScene("StretchTuto");
    }

    public void GotoExit()
    {
        Application.Quit();     // 게임 종료
    }
}

/*
 * Shows the first-run panel or the start panel when the scene starts, based on the shared
 * first-play flag; its button handlers store the first-run choice and reload a scene by build
 * index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public Transform shiLingUI;
    public Transform startGameUI;
    public int sceneIndex; //要读取的场景，从第0个开始

    // Use this for initialization
    void Start()
    {
        if (ManagerControl.isFirstPlay)
        {
            shiLingUI.gameObject.SetActive(true);
        }
        else
        {
            startGameUI.gameObject.SetActive(true);
        }
    }

    public void ReloadScene()
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public void ShiLingUI()
    {
        shiLingUI.gameObject.SetActive(false);
        startGameUI.gameObject.SetActive(true);
        // Saving "first" as "false" makes SDK.Awake treat the player as returning on later
        // launches.
        if (ManagerControl.isFirstPlay)
        {
            PlayerPrefs.SetString("first", "false");
            ManagerControl.isFirstPlay = false;
            PlayerPrefs.Save();
        }
    }
}

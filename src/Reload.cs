using UnityEngine;
using UnityEngine.SceneManagement;

public class Reload : MonoBehaviour
{
    public int nextSceneIndex;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ReloadScene(int index)
    {
        // Static, so it survives the load; VideoControl picks its clip by it.
        ManagerControl.videoIndex = index;
        SceneManager.LoadScene(nextSceneIndex);
    }
}

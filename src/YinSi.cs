/*
 * Controls a panel with sub-views: haveShowOther records whether a sub-view is open, so the close
 * button first hides those sub-views and hides the panel itself only on a later press.
 */
using UnityEngine;
using UnityEngine.UI;

public class YinSi : MonoBehaviour
{
    public GameObject[] Ui;
    public bool haveShowOther;
    public string yinSi = "https://docs.example/privacy-policy.html";
    public string renZheng = "https://docs.example/certification.html";
    public string yongHu = "https://docs.example/user-agreement.html";
    public string sdkList = "https://docs.example/sdk-list.html";
    public string xiTong = "https://docs.example/system-permissions.html";
    public string genRen = "https://docs.example/personal-information.html";
    // Start is called before the first frame update
    void Start()
    {
        if (haveShowOther == true)
        {
            foreach (GameObject o in Ui)
            {
                o.SetActive(false);
            }
        }
        // If the flag was set in the Inspector, Start hides every Ui entry, then clears the flag
        // so the panel opens in its base state.
        haveShowOther = false;
    }

    public void CloseB()
    {
        if (haveShowOther == true)
        {
            foreach (GameObject o in Ui)
            {
                o.SetActive(false);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }

        if (haveShowOther == true)
        {
            haveShowOther = false;
            return;
        }
    }

    /// <summary>
    /// Only sets the flag; it activates no object itself.
    /// </summary>
    public void YunSi()
    {
        if (haveShowOther == true) return;
        haveShowOther = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Wires its OK button in Start, and a click only deactivates the panel, so the panel stays in the
 * scene and can be shown again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Question_Panel : MonoBehaviour
{
    private UIButton btn_OK; 

    void Start()
    {
        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        var item = new EventDelegate(this, "ClickBtn_OK");
        btn_OK.onClick.Add(item);
    }

    private void ClickBtn_OK()
    {
        gameObject.SetActive(false);
    }
}

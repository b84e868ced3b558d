/*
 * A confirmation dialog. Cancel destroys it. OK destroys it, opens the game menu, and then
 * creates, loads and restarts the game data, in that order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartWarning : MonoBehaviour
{
    private UIButton btn_Close; 
    private UIButton btn_OK;

    void Start()
    {
        btn_Close = transform.Find("Cancel_Button").GetComponent<UIButton>();
        var item = new EventDelegate(this, "Clickbtn_Cancel");
        btn_Close.onClick.Add(item);

        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        item = new EventDelegate(this, "Clickbtn_OK");
        btn_OK.onClick.Add(item);
    }

    private void Clickbtn_Cancel()
    {
        Object.Destroy(gameObject);
    }

    private void Clickbtn_OK()
    {
        // Destroy is deferred to the end of the frame, so the calls below still run on this
        // object.
        Object.Destroy(gameObject);

        UIRootManager.GetInstance().openLabel("GameMenu_Panel");

        GameDataManager.CreateNewGameData();
        GameDataManager.LoadGameData();
        GameDataManager.ReStart();
    }
}

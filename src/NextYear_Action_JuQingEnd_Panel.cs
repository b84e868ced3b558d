using UnityEngine;

/// <summary>
/// Ending of the game. OK ends it through GameAdsManager.Gameover.
/// </summary>
public class NextYear_Action_JuQingEnd_Panel : MonoBehaviour {

    private UIButton btn_OK;

    public UILabel label_info;

    void Start() {
        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_OK");
        btn_OK.onClick.Add(eventDelegate);
    }

    /// <summary>
    /// num 0 shows the bankruptcy ending.
    /// </summary>
    public void SetInfo(int num) {
        if (num == 0) {
            label_info.text = "医院的资金已经耗尽，无力支付开支，只能宣告破产。\r\n\r\n游戏结束。";
        }
    }

    void ClickBtn_OK() {
        GameAdsManager.Gameover();
    }
}

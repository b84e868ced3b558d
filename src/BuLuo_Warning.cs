/*
 * Shows a warning dialog whose text SetInfo picks by number, with Close and OK buttons found by
 * child name in Start. Both buttons resume the paused month plan through NextYear_ActionManager
 * and then destroy the dialog, so the plan only continues once the player dismisses it.
 */
using UnityEngine;

public class BuLuo_Warning : MonoBehaviour {

    private UIButton btn_Close;
    private UIButton btn_OK;

    public UILabel label_info;

    void Start() {
        btn_Close = transform.Find("Close_Button").GetComponent<UIButton>();
        EventDelegate eventDelegate = new EventDelegate(this, "Clickbtn_Close");
        btn_Close.onClick.Add(eventDelegate);

        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        eventDelegate = new EventDelegate(this, "Clickbtn_OK");
        btn_OK.onClick.Add(eventDelegate);
    }

    /// <summary>
    /// 0 selects the 30-tribe-items limit text and 1 the 30-discovered-tribes limit text; any other
    /// value leaves the label unchanged.
    /// </summary>
    public void SetInfo(int num) {
        if (num == 0) {
            label_info.text = "部落物品的数量已经达到了30个。\r\n\r\n只有部落物品的数量低于30个的时候，才有机会掉落新的道具和发现异兽。\r\n\r\n可丢弃宝物，来减少宝物的总数量。";
        } else if (num == 1) {
            label_info.text = "已发现的部落的数量已经达到了30个。\r\n\r\n只有数量低于30个的时候，才有机会发现新的部落。\r\n\r\n可以通过战争的手段消灭其他的部落，来降低已发现的部落数量。";
        }
    }

    void Clickbtn_Close() {
        NextYear_ActionManager.GetInstance().MonthPlanContinue();

        Destroy(gameObject);
    }
    void Clickbtn_OK() {
        NextYear_ActionManager.GetInstance().MonthPlanContinue();

        Destroy(gameObject);
    }
}

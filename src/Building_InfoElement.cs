/*
 * Fills one building row from GameDataManager.gameData.buluo_building and handles its upgrade
 * button. SetInfo stores the row index that ClickBtn_upgrade reads later, so it must run before
 * any click. An upgrade charges the shared money total and raises the building level. It then pops
 * a notification under the BuLuoEvents object and refreshes this row, the main UI and the parent
 * Building_Info_Panel's money label.
 */
using UnityEngine;

public class Building_InfoElement : MonoBehaviour {

    private int mIndex;
    /// <summary>
    /// Found by name in Start; every notification popup from this row is parented to it.
    /// </summary>
    private Transform buLuoEvents;

    public UILabel name;
    public UILabel level;
    public UILabel price;
    public UILabel earn;
    public UILabel nextLevelEarn;
    public UILabel cost;

    public UIButton btn_upgrade;

    public GameObject gameEventNotify; //游戏事件后的通知

    public GameObject unlock_panel; //解锁条件UI
    public UILabel unlock_label_1;
    public UILabel unlock_label_2;
    public UILabel unlock_label_3;
    public UILabel unlock_label_4;

    private Building_Info_Panel building_Info_Panel;

    void Start() {
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_upgrade");
        btn_upgrade.onClick.Add(eventDelegate);

        buLuoEvents = GameObject.Find("BuLuoEvents").transform;
        // Relies on the row being a grandchild of the Building_Info_Panel object; with other
        // nesting this is null and the UpdateUI call after an upgrade throws.
        building_Info_Panel = transform.parent.parent.GetComponent<Building_Info_Panel>();
    }

    public void SetInfo(int i) {
        mIndex = i;

        name.text = GameDataManager.gameData.buluo_building[i].name;
        level.text = GameDataManager.gameData.buluo_building[i].level.ToString();
        // The "###,###" custom format prints nothing for 0, so a zero price shows just "$".
        price.text = "$" + GameDataManager.gameData.buluo_building[i].price.ToString("###,###");
        earn.text = GameDataManager.gameData.buluo_building[i].earnPer.ToString("###,###") + "人/日";
        nextLevelEarn.text = "+" + GameTextManager.deviceEarnPer_increaseAmount[i] + "人/日";
        cost.text = "$" + GameDataManager.gameData.buluo_building[i].costPer.ToString("###,###");


        if (GameDataManager.gameData.buluo_building[i].isLocked) {
            unlock_panel.SetActive(true);
            unlock_label_1.text = GameDataManager.gameData.buluo_building[i].name + "解锁条件:";
            // deviceNeedLevel holds 1-based levels, so subtracting 1 indexes departmentLevelName;
            // a need level of 3 reads entry 2.
            unlock_label_2.text = GameTextManager.departmentLevelName[GameTextManager.deviceNeedLevel[i] - 1];
        } else {
            unlock_panel.SetActive(false);
        }
    }

    public void ClickBtn_upgrade() {
        int moneyTotal = GameDataManager.GetMoneyTotal();
        int preLevel = GameDataManager.gameData.buluo_building[mIndex].level; //升级前的数值
        // Cost grows linearly with level: base price plus one increment for each level above 1.
        // For example, base 1000, increment 200 and level 3 give 1000 + 200 * 2 = 1400.
        int price = GameTextManager.devicePrice[mIndex] + GameTextManager.deviceEarnPer_increasePrice[mIndex] * (preLevel - 1);

        if (moneyTotal >= price) {
            moneyTotal = moneyTotal - price;
            GameDataManager.SetMoneyTotal(moneyTotal);

            // preLevel is only bumped locally afterwards for the message text; the labels below
            // re-read the stored building record.
            GameDataManager.AddBuildingLevel(mIndex);

            preLevel++;  //升级后数值

            //游戏事件后的通知的
            GameObject instance = UIRootManager.InstantiateUI(gameEventNotify, buLuoEvents.gameObject, buLuoEvents.transform.localPosition);
            instance.SetActive(true);
            instance.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            instance.transform.localPosition = new Vector3(380f, -513f, 0f);

            string str_1 = "资产升级";
            string str_2 = GameDataManager.gameData.buluo_building[mIndex].name + "升级到" + preLevel + "级，日均病患增多" + GameTextManager.deviceEarnPer_increaseAmount[mIndex] + "人。";
            instance.transform.Find("GameEvenNotify_Panel").GetComponent<GameEvenNotify_Panel>().SetUI(str_1, str_2);

            // Labels re-read the stored data, so they show whatever AddBuildingLevel changed.
            level.text = GameDataManager.gameData.buluo_building[mIndex].level.ToString("###,###");
            earn.text = GameDataManager.gameData.buluo_building[mIndex].earnPer.ToString("###,###") + "人/日";
            this.price.text = "$" + GameDataManager.gameData.buluo_building[mIndex].price.ToString("###,###");
            cost.text = "$" + GameDataManager.gameData.buluo_building[mIndex].costPer.ToString("###,###");

            // Derived data is recomputed first so that mainUI and the panel money label show the
            // post-upgrade values.
            GameDataManager.UpdateDataInfo_upgrade(); //应用白天领域
            GameDataManager.mainUI.UpdateUI();
            building_Info_Panel.UpdateUI();
        } else {
            GameObject instance = UIRootManager.InstantiateUI(gameEventNotify, buLuoEvents.gameObject, buLuoEvents.transform.localPosition);
            instance.SetActive(true);
            instance.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            instance.transform.localPosition = new Vector3(380f, -513f, 0f);

            string str_1 = "科室升级";
            string str_2 = "资金不足，无法升级。";
            instance.transform.Find("GameEvenNotify_Panel").GetComponent<GameEvenNotify_Panel>().SetUI(str_1, str_2);
        }
    }
}

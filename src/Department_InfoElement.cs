/*
 * Fills one department row from buluo_department and the department's staff list, and handles the
 * staff and upgrade buttons. SetInfo sums the staff salaries and scales the department earning
 * rate by each doctor's ability to show current and next-level income. The staff button opens a
 * Department_people_Info_Panel for this index. The upgrade button charges money, raises the level,
 * shows a notice and redraws this row; both clicks read mIndex, so SetInfo must run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class Department_InfoElement : MonoBehaviour {
    public int mIndex;
    public UILabel name;
    public UILabel level;
    public UILabel price;
    public UILabel salary;
    public UILabel earn;
    public UILabel nextLevel;

    public UIButton btn_people;
    public UIButton btn_upgrade;

    public GameObject Department_people_Info_Panel;

    private Transform buLuoEvents;

    public GameObject gameEventNotify; //游戏事件后的通知

    public GameObject unlock_panel; //解锁条件UI
    public UILabel unlock_label_1;
    public UILabel unlock_label_2;
    public UILabel unlock_label_3;
    public UILabel unlock_label_4;

    private Department_Info_Panel department_Info_Panel;

    void Start() {
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_people");
        btn_people.onClick.Add(eventDelegate);

        eventDelegate = new EventDelegate(this, "ClickBtn_upgrade");
        btn_upgrade.onClick.Add(eventDelegate);

        buLuoEvents = GameObject.Find("BuLuoEvents").transform;
        department_Info_Panel = transform.parent.parent.GetComponent<Department_Info_Panel>();
    }

    public void SetInfo(int i) {
        mIndex = i;

        // Gives each row a distinct object name built from its index.
        gameObject.name = "Department_InfoElement_" + i;
        name.text = GameDataManager.gameData.buluo_department[i].name;
        level.text = GameDataManager.gameData.buluo_department[i].level.ToString();
        price.text = "$" + GameDataManager.gameData.buluo_department[i].price.ToString("###,###");

        int totalExpend = 0; //该科目的总薪资开支
        List<ZhaoPin> departmentList = GameDataManager.Get_department_peopleList(i);
        for (int j=0; j < departmentList.Count; j++) {
            totalExpend = totalExpend + departmentList[j].salary;
        }

        // A zero total is written as "$0" explicitly because "###,###" prints nothing for zero; a
        // negative total leaves the label unchanged.
        if (totalExpend > 0) {
            salary.text = "$" + totalExpend.ToString("###,###");
        } else if (totalExpend == 0) {
            salary.text = "$0";
        }

        float earnPer_baseValue = GameDataManager.gameData.buluo_department[i].earnPer; //基础值
        float earnPer_increaseAmout = GameTextManager.departmentEarnPer_increaseAmount[mIndex]; //上调的数值
        float temp_earnPer = 0; //科室下的总医生的收入
        float temp_earnPer_increaseAmount = 0; //下调后，科室下的总医生的收入
        for (int j = 0; j < departmentList.Count; j++) {
            // Each doctor contributes ability/10 times the rate, so ability 10 earns the full
            // base. For example, base 50 with abilities 8 and 12 gives 0.8 * 50 + 1.2 * 50 = 100.
            temp_earnPer = temp_earnPer + departmentList[j].ability / 10f * earnPer_baseValue;
            temp_earnPer_increaseAmount = temp_earnPer_increaseAmount + departmentList[j].ability / 10f * earnPer_increaseAmout;
        }
        // "#,##0" keeps a zero visible, unlike the formats above.
        earn.text = "$" + temp_earnPer.ToString("#,##0") + "/人";
        // The increase is concatenated unformatted, so fractional values show their decimals.
        nextLevel.text = "+$" + temp_earnPer_increaseAmount + "/人";

        //如果是解锁状态，则显示解锁条件UI
        if (GameDataManager.gameData.buluo_department[i].isLocked) {
            unlock_panel.SetActive(true);
            unlock_label_1.text = GameDataManager.gameData.buluo_department[i].name + "解锁条件:";
            unlock_label_2.text = GameTextManager.departmentLevelName[GameTextManager.departmentNeedLevel[i] - 1];
        } else {
            unlock_panel.SetActive(false);
        }
    }

    public void ClickBtn_people() {
        GameObject instance = UIRootManager.InstantiateUI(Department_people_Info_Panel, buLuoEvents.gameObject, buLuoEvents.transform.localPosition);
        instance.SetActive(true);
        instance.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        instance.transform.localPosition = new Vector3(381f, -260f, 0f);

        // The index is set right after instantiation, before the panel's Start runs and builds its
        // list from it.
        instance.GetComponent<Department_people_Info_Panel>().SetInfo(mIndex);
    }

    public void ClickBtn_upgrade() {
        int moneyTotal = GameDataManager.GetMoneyTotal();
        int preLevel = GameDataManager.gameData.buluo_department[mIndex].level; //升级前的数值
        // Uses the same linear cost as buildings: departmentPrice plus
        // departmentEarnPer_increasePrice for each level above 1.
        int price = GameTextManager.departmentPrice[mIndex] + GameTextManager.departmentEarnPer_increasePrice[mIndex]*(preLevel - 1);

        if (moneyTotal >= price) {
            moneyTotal = moneyTotal - price;
            GameDataManager.SetMoneyTotal(moneyTotal);

            GameDataManager.AddDepartmentLevel(mIndex);

            preLevel++;  //升级后数值

            //游戏事件后的通知的
            GameObject instance = UIRootManager.InstantiateUI(gameEventNotify, buLuoEvents.gameObject, buLuoEvents.transform.localPosition);
            instance.SetActive(true);
            instance.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            instance.transform.localPosition = new Vector3(380f, -513f, 0f);

            string str_1 = "科室升级";
            string str_2 = GameDataManager.gameData.buluo_department[mIndex].name + "科室升级到" + preLevel + "级，诊费收入有所提高。";
            instance.transform.Find("GameEvenNotify_Panel").GetComponent<GameEvenNotify_Panel>().SetUI(str_1, str_2);

            GameDataManager.UpdateDataInfo_upgrade(); //应用白天领域
            GameDataManager.mainUI.UpdateUI();
            // Redraws the row from the updated data so that level, price and income reflect the
            // upgrade.
            SetInfo(mIndex);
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

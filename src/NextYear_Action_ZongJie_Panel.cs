/*
 * Each time the panel is enabled, shows the month's accumulated salary, cost, income, profit and
 * cured-patient totals, then zeroes and saves them along with every department income, so each set
 * of figures appears once. It then compares current money and reputation with the threshold for
 * the current level. When both are met and a higher level exists, it raises and saves buluo_level
 * and refreshes lock status. OK removes the whole container. The ad button reveals obj_info_5, and
 * ShowAdsResultUI shows the ad result notice and hides the ad button.
 */
using UnityEngine;

public class NextYear_Action_ZongJie_Panel : MonoBehaviour
{
    private UIButton btn_OK; 
    private UIButton btn_Ads;
    private UIButton btn_Ads_closeResult;

    public UILabel label_buluo_salaryTotal;
    public UILabel label_buluo_costTotal;
    public UILabel label_buluo_incomeTotal;
    public UILabel label_buluo_profitTotal;
    public UILabel label_buluo_peopleCured;
    public UILabel label_need_money;
    public UILabel label_need_shengwang;
    public GameObject obj_info_1;
    public GameObject obj_info_2;
    public GameObject obj_info_3;
    public GameObject obj_info_5;

    private bool isUpgrade = false;

    // ad UI
    public GameObject watchAdsNotify_Panel;
    public UILabel watchAdsNotify_money;
    public UILabel watchAdsNotify_shengwang;

    void Start()
    {
        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        var item = new EventDelegate(this, "ClickBtn_OK");
        btn_OK.onClick.Add(item);

        btn_Ads = transform.Find("WatchAds_Button").GetComponent<UIButton>();
        item = new EventDelegate(this, "ClickBtn_Ads");
        btn_Ads.onClick.Add(item);

        btn_Ads_closeResult = transform.Find("WatchAdsNotify_Panel/OK_Button").GetComponent<UIButton>();
        item = new EventDelegate(this, "ClickBtn_Ads_closeResult");
        btn_Ads_closeResult.onClick.Add(item);
        // The ad reward labels are filled once in Start from gameAds_monthEnd, not on each enable.
        watchAdsNotify_money.text = "$" + GameTextManager.gameAds_monthEnd[0];
        watchAdsNotify_shengwang.text = GameTextManager.gameAds_monthEnd[1].ToString();
    }

    /// <summary>
    /// SetInfo clears the totals after showing them, so enabling the panel a second time shows
    /// zeros.
    /// </summary>
    void OnEnable()
    {
        SetInfo();
    }

    public void SetInfo()
    {
        // This format adds group separators, so 1234567 shows as 1,234,567 and -2500 as -2,500.
        // Zero formats to an empty string, so a zero total displays as $ alone.
        string style1 = "###,###";
        label_buluo_salaryTotal.text = "$" + GameDataManager.gameData.buluo_salaryTotal.ToString(style1);
        label_buluo_costTotal.text = "$" + GameDataManager.gameData.buluo_costTotal.ToString(style1);
        label_buluo_incomeTotal.text = "$" + GameDataManager.gameData.buluo_incomeTotal.ToString(style1);
        label_buluo_profitTotal.text = "$" + GameDataManager.gameData.buluo_profitTotal.ToString(style1);
        label_buluo_peopleCured.text = GameDataManager.gameData.buluo_peopleCured.ToString(style1);

        //清空数据
        GameDataManager.gameData.buluo_salaryTotal = 0;
        // Each total is saved right after it is zeroed, so the reset persists under its own key.
        GameDataManager.SaveGameData(GameDataManager.gameData.buluo_salaryTotal, "buluo_salaryTotal");
        GameDataManager.gameData.buluo_costTotal = 0;
        GameDataManager.SaveGameData(GameDataManager.gameData.buluo_costTotal, "buluo_costTotal");
        GameDataManager.gameData.buluo_incomeTotal = 0;
        GameDataManager.SaveGameData(GameDataManager.gameData.buluo_incomeTotal, "buluo_incomeTotal");
        GameDataManager.gameData.buluo_profitTotal = 0;
        GameDataManager.SaveGameData(GameDataManager.gameData.buluo_profitTotal, "buluo_profitTotal");
        GameDataManager.gameData.buluo_peopleCured = 0;
        GameDataManager.SaveGameData(GameDataManager.gameData.buluo_peopleCured, "buluo_peopleCured");

        // Department income slots are cleared under keys built from their index, for example
        // buluo_departmentIncome_2.
        for (int i = 0; i < GameDataManager.gameData.buluo_departmentIncome.Length; ++i)
        {
            GameDataManager.gameData.buluo_departmentIncome[i] = 0;
            GameDataManager.SaveGameData(GameDataManager.gameData.buluo_departmentIncome[i], "buluo_departmentIncome_" + i);
        }

        // These are read after the month's events have already changed money and reputation.
        int money = GameDataManager.GetMoneyTotal();
        int shengwang = GameDataManager.GetShengWang();

        int LV = GameDataManager.gameData.buluo_level;
        // Thresholds are indexed by LV - 1, so buluo_level must be at least 1. The lookup runs
        // before the top-level check, so the arrays need an entry for every level reached, including
        // 9 and above.
        int department_money = GameTextManager.departmentLevelNeed_money[LV - 1];
        int department_shengwang = GameTextManager.departmentLevelNeed_shengwang[LV - 1];

        isUpgrade = false;
        // An upgrade is possible only while LV is below the number of level names. With 5 names,
        // level 4 can rise to 5, and at level 5 the requirement rows are hidden.
        if (LV < GameTextManager.departmentLevelName.Length)
        {
            obj_info_1.SetActive(true);
            obj_info_2.SetActive(true);
            // Both thresholds must be met. The level is raised and saved at once, before the
            // department and building lock status are recomputed and before GenerateZhaoPinList
            // runs below.
            if (money >= department_money && shengwang >= department_shengwang)
            {
                label_need_money.text = "已足够";
                label_need_shengwang.text = "已足够";
                obj_info_3.SetActive(true);
                isUpgrade = true;
                GameDataManager.gameData.buluo_level++;
                GameDataManager.SaveGameData(GameDataManager.gameData.buluo_level, "buluo_level");
                GameDataManager.UpdateDepartmentLockStatus();
                GameDataManager.UpdateBuildingLockStatus();
            }
            else
            {
                // Shows the remaining shortfall for each resource: a threshold of 5000 with 3200
                // held shows $1,800, and a threshold already met shows the enough text.
                int sub_money = department_money - money;
                int sub_shengwang = department_shengwang - shengwang;
                if (sub_money > 0)
                {
                    label_need_money.text = "$" + sub_money.ToString(style1);
                }
                else
                {
                    label_need_money.text = "已足够";
                }
                if (sub_shengwang > 0)
                {
                    label_need_shengwang.text = sub_shengwang.ToString(style1);
                }
                else
                {
                    label_need_shengwang.text = "已足够";
                }
                obj_info_3.SetActive(false);
            }
        }
        else
        {
            obj_info_1.SetActive(false);
            obj_info_2.SetActive(false);
            obj_info_3.SetActive(false);
        }

        obj_info_5.SetActive(false);

        // Regenerates the ZhaoPin list on every SetInfo, after any level change.
        GameDataManager.GenerateZhaoPinList();
    }

    private void ClickBtn_OK()
    {
        // Deactivates and then destroys the parent container, and posts the month-end line to the
        // news label.
        transform.parent.gameObject.SetActive(false);
        Buluo_News_Label.AddText("本月结束");

        GameObject.Destroy(transform.parent.gameObject);
    }

    private void ClickBtn_Ads()
    {
        // The ad button only sets needHide and reveals obj_info_5. The reward notice appears later
        // through ShowAdsResultUI.
        GameDataManager.needHide = false;
        obj_info_5.SetActive(true);
    }

    private void ClickBtn_Ads_closeResult()
    {
        watchAdsNotify_Panel.SetActive(false);
    }

    /// <summary>
    /// Shows the result notice and hides the ad button, so this panel instance offers the ad only
    /// once. It also refreshes the money display.
    /// </summary>
    public void ShowAdsResultUI()
    {
        watchAdsNotify_Panel.SetActive(true);
        btn_Ads.gameObject.SetActive(false);
        GameDataManager.mainUI.UpdateUIMoney();
    }
}

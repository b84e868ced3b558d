using UnityEngine;

/// <summary>
/// Main page: money, reputation and hospital level, with the buttons for the facility list, the
/// department list, the next month and restart. It is GameDataManager.mainUI.
/// </summary>
public class GamePlay_Panel : MonoBehaviour {

    private UIButton btn_Building;
    private UIButton btn_Department;
    private UIButton btn_NextMonth;
    private UIButton btn_Restart;

    public UILabel label_moneyTotal;
    public UILabel label_shengWang;
    public UILabel label_level;

    public GameObject[] labels; //0 设施 1 科室 2 招聘
    public GameObject restartWarning; //重新开始的确认框

    void Awake() {
        GameDataManager.mainUI = this;
    }

    void Start() {
        // 没有存档时先创建新游戏
        if (GameAntiCheatManager.GetGameData<int>("buluo_level") == 0) {
            GameDataManager.CreateNewGameData();
        }
        GameDataManager.LoadGameData();

        btn_Building = transform.Find("Building_Button").GetComponent<UIButton>();
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_Building");
        btn_Building.onClick.Add(eventDelegate);

        btn_Department = transform.Find("Department_Button").GetComponent<UIButton>();
        eventDelegate = new EventDelegate(this, "ClickBtn_Department");
        btn_Department.onClick.Add(eventDelegate);

        btn_NextMonth = transform.Find("NextMonth_Button").GetComponent<UIButton>();
        eventDelegate = new EventDelegate(this, "ClickBtn_NextMonth");
        btn_NextMonth.onClick.Add(eventDelegate);

        btn_Restart = transform.Find("Restart_Button").GetComponent<UIButton>();
        eventDelegate = new EventDelegate(this, "ClickBtn_Restart");
        btn_Restart.onClick.Add(eventDelegate);

        UpdateUI();
    }

    void ClickBtn_Building() {
        UIRootManager.GetInstance().openLabel(labels[0].name);
    }

    void ClickBtn_Department() {
        UIRootManager.GetInstance().openLabel(labels[1].name);
    }

    void ClickBtn_NextMonth() {
        NextYear_ActionManager.GetInstance().MonthPlanStart();
    }

    void ClickBtn_Restart() {
        GameObject buLuoEvents = GameObject.Find("BuLuoEvents");
        GameObject instance = UIRootManager.InstantiateUI(restartWarning, buLuoEvents, buLuoEvents.transform.localPosition);
        instance.SetActive(true);
    }

    public void UpdateUI() {
        UpdateUIMoney();
        label_shengWang.text = GameDataManager.GetShengWang().ToString();
        label_level.text = GameTextManager.departmentLevelName[GameDataManager.gameData.buluo_level - 1];
    }

    public void UpdateUIMoney() {
        label_moneyTotal.text = "$" + GameDataManager.GetMoneyTotal().ToString("###,###");
    }

    /// <summary>
    /// Shows page labelIndex (0 facilities, 1 departments, 2 hiring) and hides the others. The page
    /// is re-enabled so its OnEnable redraws it. On page 1 an open staff list is replaced by a fresh
    /// one of department subIndex.
    /// </summary>
    public void RefreshUI(int labelIndex, int subIndex) {
        labels[labelIndex].SetActive(false);
        UIRootManager.GetInstance().openLabel(labels[labelIndex].name);

        if (labelIndex == 1) {
            Transform peopleList = GameObject.Find("BuLuoEvents").transform.Find("Department_people_Info_Panel(Clone)");
            if (peopleList != null) {
                Destroy(peopleList.gameObject);
                GameObject.Find("Department_InfoElement_" + subIndex).GetComponent<Department_InfoElement>().ClickBtn_people();
            }
        }
    }
}

/*
 * Builds the scrolling list of building rows once in Start, one row per buluo_building entry, and
 * shows the tribe money total. OnEnable re-runs SetInfo on every row so values changed while the
 * panel was hidden appear again. On the first enable the array is still null, because Start runs
 * after OnEnable, so the loop is skipped. Rows call UpdateUI after an upgrade to refresh the money
 * label.
 */
using UnityEngine;

public class Building_Info_Panel : MonoBehaviour {

    private UIButton btn_Question;
    private UIButton btn_Close;

    private Building_InfoElement[] elementScripts;
    private int totalElmentAmount;

    public GameObject questionPanel;

    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent; //ScroolView的上级label

    public UILabel label_buluo_moneyTotal;

    void Start() {
        SetScrollViewElements();

        btn_Question = transform.Find("Info_1_Sprite/Question_Button").GetComponent<UIButton>();
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_Question");
        btn_Question.onClick.Add(eventDelegate);

        btn_Close = transform.Find("Info_1_Sprite/Close_Button").GetComponent<UIButton>();
        eventDelegate = new EventDelegate(this, "ClickBtn_Close");
        btn_Close.onClick.Add(eventDelegate);

        UpdateUI();
    }

    void OnEnable() {
        if (elementScripts != null) {
            for (int i = 0; i < elementScripts.Length; i++) {
                elementScripts[i].SetInfo(i);
            }
        }
    }

    void SetScrollViewElements() {
        //使用UIRootManager插入ScroolView
        totalElmentAmount = GameDataManager.gameData.buluo_building.Count;
        // Row spacing passed to the scroll builder, one 210-unit slot per building.
        int height = 210; //每个ScroolView的高度
        GameObject[] buildingInfoElementInstances = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, height);

        //获取所有ScroolView子物体的脚本，并进行赋值操作
        elementScripts = new Building_InfoElement[totalElmentAmount];
        for (int i = 0; i < totalElmentAmount; i++) {
            // Row i is bound to building i; the count is fixed at Start, so buildings added later
            // get no row.
            elementScripts[i] = buildingInfoElementInstances[i].GetComponent<Building_InfoElement>();
            elementScripts[i].SetInfo(i);
        }
    }

    void ClickBtn_Question() {
        questionPanel.SetActive(true);
    }

    /// <summary>
    /// Only hides the panel; OnEnable redraws the rows when it is shown again.
    /// </summary>
    void ClickBtn_Close() {
        gameObject.SetActive(false);
    }

    public void UpdateUI() {
        // A total of 0 prints only "$" with this format.
        label_buluo_moneyTotal.text = "$" + GameDataManager.gameData.buluo_moneyTotal.ToString("###,###");
    }
}

/*
 * Builds the department rows once in Start, one per buluo_department entry, and shows the tribe
 * money total. OnEnable redraws every row when the panel is shown again; on the first enable the
 * array is still null and the loop is skipped. Only the question button is wired here.
 */
using UnityEngine;

public class Department_Info_Panel : MonoBehaviour
{

    private UIButton btn_Question;
    private UIButton btn_Close;

    private Department_InfoElement[] elementScripts;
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

        UpdateUI();
    }

    void OnEnable() {
        if(elementScripts != null) {
            for (int i = 0; i < elementScripts.Length; i++) {
                elementScripts[i].SetInfo(i);
            }
        }
    }

    void SetScrollViewElements() {
        //使用UIRootManager插入ScroolView
        totalElmentAmount = GameDataManager.gameData.buluo_department.Count;
        // Same 210-unit row spacing as the building list.
        int height = 210; //每个ScroolView的高度
        GameObject[] departmentInfoElementInstances = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, height);

        //获取所有ScroolView子物体的脚本，并进行赋值操作
        elementScripts = new Department_InfoElement[totalElmentAmount];
        for (int i = 0; i < totalElmentAmount; i++) {
            // Row i is bound to department i, and the row count stays as read at Start.
            elementScripts[i] = departmentInfoElementInstances[i].GetComponent<Department_InfoElement>();
            elementScripts[i].SetInfo(i);
        }
    }

    void ClickBtn_Question() {
        questionPanel.SetActive(true);
    }

    public void UpdateUI() {
        // A total of 0 prints only "$" with this format.
        label_buluo_moneyTotal.text = "$" + GameDataManager.gameData.buluo_moneyTotal.ToString("###,###");
    }

}

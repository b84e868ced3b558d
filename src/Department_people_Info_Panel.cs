/*
 * Lists the doctors of one department in a scroll view. The creator must call SetInfo with the
 * department index right after instantiating, because Start builds the rows from mIndex; without
 * that call, department 0 is listed. OnEnable refreshes the rows when the panel is re-enabled, and
 * the close button destroys the whole panel.
 */
using UnityEngine;

public class Department_people_Info_Panel : MonoBehaviour
{

    public UILabel title;

    private Department_people_InfoElement[] elementScripts;
    private int totalElmentAmount;
    private int mIndex;

    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent; //ScroolView的上级label

    public UIButton btn_close;

    // Start is called before the first frame update
    void Start()
    {
        SetScrollViewElements();

        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eventDelegate);
    }

    void OnEnable() {
        if (elementScripts != null) {
            for (int i = 0; i < elementScripts.Length; i++) {
                elementScripts[i].SetInfo(mIndex, i, GameDataManager.Get_department_people(mIndex, i));
            }
        }
    }

    public void SetInfo(int i) {
        mIndex = i;
    }

    void SetScrollViewElements() {
        //使用UIRootManager插入ScroolView
        totalElmentAmount = GameDataManager.Get_department_peopleList(mIndex).Count;
        // Staff rows are 90 units tall, shorter than the 210-unit department rows.
        int height = 90; //每个ScroolView的高度
        GameObject[] peopleInfoElementInstances = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, height);

        //获取所有ScroolView子物体的脚本，并进行赋值操作
        elementScripts = new Department_people_InfoElement[totalElmentAmount];
        // Row i shows the doctor at position i, matching the subIndex later used for dismissal.
        for (int i = 0; i < totalElmentAmount; i++) {
            elementScripts[i] = peopleInfoElementInstances[i].GetComponent<Department_people_InfoElement>();
            elementScripts[i].SetInfo(mIndex, i, GameDataManager.Get_department_people(mIndex, i));
        }

        title.text = GameTextManager.departmentName[mIndex];
    }

    void ClickBtn_close() {
        Destroy(transform.gameObject);
    }
}

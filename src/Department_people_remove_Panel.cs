/*
 * Confirmation dialog for dismissing a doctor, who is identified by the department and position
 * indices set through SetUI. OK destroys the dialog's parent object, removes the doctor from
 * GameDataManager and asks GamePlay_Panel to refresh; No only destroys the parent.
 */
using UnityEngine;

public class Department_people_remove_Panel : MonoBehaviour {

    private UIButton btn_OK;
    private UIButton btn_NO;

    public UILabel label_info;
    public UILabel label_title;

    int mDepartmentIndex; //科室索引
    int mSubIndex; //子内容索引

    void Start() {
        btn_OK = transform.Find("OK_Button").GetComponent<UIButton>();
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_OK");
        btn_OK.onClick.Add(eventDelegate);

        btn_NO = transform.Find("No_Button").GetComponent<UIButton>();
        eventDelegate = new EventDelegate(this, "ClickBtn_NO");
        btn_NO.onClick.Add(eventDelegate);
    }

    public void SetUI(string title, string info, int departmentIndex, int subIndex) {
        mDepartmentIndex = departmentIndex;
        mSubIndex = subIndex;

        label_title.text = title;
        label_info.text = info;
    }

    void ClickBtn_OK() {
        // Unity defers Destroy to the end of the frame, so the fields used below are still
        // readable.
        Destroy(gameObject.transform.parent.gameObject);

        GameDataManager.RemoveDepartmentPeopleList(mDepartmentIndex, mSubIndex);

        // The removal comes first, so the refresh for this department no longer includes the
        // doctor.
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().RefreshUI(1, mDepartmentIndex);
    }
    void ClickBtn_NO() {
        Destroy(gameObject.transform.parent.gameObject);
    }
}

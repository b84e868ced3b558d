/*
 * Shows one doctor in a department's staff list and offers a dismiss button. SetInfo takes the
 * doctor record directly but also keeps the department and position indices. ClickBtn_jieGu uses
 * those indices to look the doctor up again and pass the position to the confirmation panel.
 */
using UnityEngine;

public class Department_people_InfoElement : MonoBehaviour
{

    private int mDepartmentIndex; //当前科室的索引
    private int mSubIndex; //当前子内容索引

    private Transform buLuoEvents;

    //基本UI
    public UILabel name;
    public UILabel skill;
    public UILabel gender;
    public UILabel department;
    public UILabel salary;
    public UILabel ability;

    public UIButton btn_jieGu;

    public GameObject department_people_remove_Panel;

    private void Start() {
        EventDelegate eventDelegate = new EventDelegate(this, "ClickBtn_jieGu");
        btn_jieGu.onClick.Add(eventDelegate);

        buLuoEvents = GameObject.Find("BuLuoEvents").transform;
    }

    public void SetInfo(int departmentIndex, int subIndex, ZhaoPin people) {
        mDepartmentIndex = departmentIndex;
        mSubIndex = subIndex;

        name.text = people.name;

        // Gender 1 shows male; any other value shows female.
        if(people.gender == 1) {
            gender.text = "男";
        } else {
            gender.text = "女";
        }

        department.text = people.department;
        salary.text = "$" + people.salary.ToString();
        // The prefix from GetSkillColor, chosen from the same value, is placed before the text.
        skill.text = GameDataManager.GetSkillColor(people.skill)+ people.skill;
        ability.text = GameDataManager.GetAbilityColor(people.ability) + people.ability.ToString();
    }

    /// <summary>
    /// 单击解雇按钮，询问是否要解雇
    /// </summary>
    public void ClickBtn_jieGu() {
        GameObject instance = UIRootManager.InstantiateUI(department_people_remove_Panel, buLuoEvents.gameObject, buLuoEvents.transform.localPosition);
        instance.SetActive(true);
        instance.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        instance.transform.localPosition = new Vector3(380f, -500f, 0f);

        ZhaoPin people = GameDataManager.Get_department_people(mDepartmentIndex, mSubIndex);
        string title = "解雇";
        string info = "是否要解雇" + people.name + "医生？";
        // Passes indices, not the record, so removal works by list position. The panel script is
        // taken from a child named Department_people_remove_Panel inside the instantiated prefab.
        instance.transform.Find("Department_people_remove_Panel").GetComponent<Department_people_remove_Panel>().SetUI(title, info, mDepartmentIndex, mSubIndex);
    }

}

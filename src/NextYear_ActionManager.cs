using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The month plan. MonthPlanStart shows the "经营中" indicator, settles the month and opens the
/// month event; the event resumes the plan through MonthPlanContinue, which opens the summary.
/// </summary>
public class NextYear_ActionManager : MonoBehaviour {

    private static NextYear_ActionManager Instance;

    private Transform buLuoEvents;

    public GameObject zhanLueZhong; //"经营中"提示
    public GameObject shijian_prefab; //本月事件
    public GameObject zongJie_prefab; //本月总结，名为NextYear_Action_ZongJie

    void Awake() {
        Instance = this;
    }

    public static NextYear_ActionManager GetInstance() {
        return Instance;
    }

    void Start() {
        buLuoEvents = GameObject.Find("BuLuoEvents").transform;
    }

    public void MonthPlanStart() {
        zhanLueZhong.SetActive(true);
        SettleMonth();

        GameObject instance = UIRootManager.InstantiateUI(shijian_prefab, buLuoEvents.gameObject, buLuoEvents.localPosition);
        instance.SetActive(true);
    }

    public void MonthPlanContinue() {
        zhanLueZhong.SetActive(false);

        // The details page shows first; its OK shows the summary.
        GameObject instance = UIRootManager.InstantiateUI(zongJie_prefab, buLuoEvents.gameObject, buLuoEvents.localPosition);
        instance.SetActive(true);
    }

    /// <summary>
    /// A month of 30 days. The unlocked facilities bring earnPer * 30 patients, shared evenly by the
    /// unlocked departments that have doctors; each earns its share * Σ(ability / 10 * earnPer).
    /// Salaries of all doctors and the unlocked facilities' costPer * 30 are paid, and the profit
    /// goes to the money.
    /// </summary>
    void SettleMonth() {
        GameData data = GameDataManager.gameData;
        int days = 30;

        int patients = 0; //本月病患
        int cost = 0;
        for (int i = 0; i < data.buluo_building.Count; i++) {
            if (!data.buluo_building[i].isLocked) {
                patients = patients + data.buluo_building[i].earnPer * days;
                cost = cost + data.buluo_building[i].costPer * days;
            }
        }

        int salary = 0;
        List<int> departments = new List<int>(); //有医生的已解锁科室
        for (int i = 0; i < data.buluo_department.Count; i++) {
            foreach (ZhaoPin people in data.buluo_department_people[i]) {
                salary = salary + people.salary;
            }
            if (!data.buluo_department[i].isLocked && data.buluo_department_people[i].Count > 0) {
                departments.Add(i);
            }
        }

        int share = departments.Count > 0 ? patients / departments.Count : 0; //每个科室分到的病患
        int income = 0;
        foreach (int i in departments) {
            float earnPer = 0;
            foreach (ZhaoPin people in data.buluo_department_people[i]) {
                earnPer = earnPer + people.ability / 10f * data.buluo_department[i].earnPer;
            }
            int departmentIncome = (int)(share * earnPer + 0.5f);
            data.buluo_departmentIncome[i] = data.buluo_departmentIncome[i] + departmentIncome;
            GameDataManager.SaveGameData(data.buluo_departmentIncome[i], "buluo_departmentIncome_" + i);
            income = income + departmentIncome;
        }

        data.buluo_salaryTotal = data.buluo_salaryTotal + salary;
        GameDataManager.SaveGameData(data.buluo_salaryTotal, "buluo_salaryTotal");
        data.buluo_costTotal = data.buluo_costTotal + cost;
        GameDataManager.SaveGameData(data.buluo_costTotal, "buluo_costTotal");
        data.buluo_incomeTotal = data.buluo_incomeTotal + income;
        GameDataManager.SaveGameData(data.buluo_incomeTotal, "buluo_incomeTotal");
        data.buluo_profitTotal = data.buluo_incomeTotal - data.buluo_salaryTotal - data.buluo_costTotal;
        GameDataManager.SaveGameData(data.buluo_profitTotal, "buluo_profitTotal");
        data.buluo_peopleCured = data.buluo_peopleCured + share * departments.Count;
        GameDataManager.SaveGameData(data.buluo_peopleCured, "buluo_peopleCured");

        GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + income - salary - cost);
    }
}

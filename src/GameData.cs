using System.Collections.Generic;

/// <summary>
/// The game's state, held by GameDataManager.gameData. Facility and department lists follow the
/// order of the GameTextManager tables.
/// </summary>
public class GameData {
    public List<BuLuo_Building> buluo_building = new List<BuLuo_Building>(); //设施
    public List<BuLuo_Department> buluo_department = new List<BuLuo_Department>(); //科室
    /// <summary>
    /// Null until LoadGameData fills it with one list per department; it is never saved.
    /// </summary>
    public List<ZhaoPin>[] buluo_department_people; //每个科室的医生
    public List<ZhaoPin> buluo_zhaoPinList = new List<ZhaoPin>(); //招聘列表

    public int buluo_moneyTotal;
    public int buluo_shengWang; //声望
    /// <summary>
    /// A saved level of 0 means there is no game yet; GamePlay_Panel then creates one.
    /// </summary>
    public int buluo_level; //医院等级 1-9

    //本月的统计，月末总结后清空
    public int buluo_salaryTotal;
    public int buluo_costTotal;
    public int buluo_incomeTotal;
    public int buluo_profitTotal;
    public int buluo_peopleCured;
    /// <summary>
    /// Null until LoadGameData; indexed like buluo_department.
    /// </summary>
    public int[] buluo_departmentIncome; //每个科室的收入
}

public class BuLuo_Building {
    public string name;
    public int level;
    public int price; //下一次升级的价格
    public int earnPer; //日均病患
    public int costPer; //日均开支
    public bool isLocked;
}

public class BuLuo_Department {
    public string name;
    public int level;
    public int price; //下一次升级的价格
    public int earnPer; //每个病患的诊费
    public bool isLocked;
}

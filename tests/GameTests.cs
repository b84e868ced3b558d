/*
 * Plays the game end to end on the engine stub: each test builds a new game, clicks buttons
 * through Host by hierarchy path and runs one frame after each click, then checks labels, shown
 * panels and saved values. The expected numbers are worked from GameTextManager's tables and from
 * the month settlement in NextYear_ActionManager, so changing a table entry or that formula
 * changes them. The stubbed engine, the save store and the managers' Instance fields are static,
 * so tests run one at a time and each starts by clearing the saves.
 */
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game in the example host's scene: a new game for each test, clicks on the buttons,
/// frames run between them.
/// </summary>
public class GameTests {

    /// <summary>
    /// Rows and dialogs are made by Instantiate, so their names end in "(Clone)"; DepartmentRow
    /// ends in a prefix that tests complete with the department index.
    /// </summary>
    const string Row = "Building_Info_Panel/Scroll_View/Building_InfoElement(Clone)";
    const string DepartmentRow = "Department_Info_Panel/Scroll_View/Department_InfoElement_";
    const string Staff = "BuLuoEvents/Department_people_Info_Panel(Clone)";
    const string Event = "BuLuoEvents/NextYear_Action_Shijian(Clone)/NextYear_Action_Shijian_Panel/";
    const string Summary = "BuLuoEvents/NextYear_Action_ZongJie(Clone)/NextYear_Action_ZongJie_Panel/";

    /// <summary>
    /// xUnit makes a new instance for every test, so every test starts on its own new game.
    /// </summary>
    public GameTests() {
        NewGame();
    }

    static void NewGame() {
        // Clearing the saves first makes each new game start from no saved data.
        ObscuredPrefs.DeleteAll();
        Host.Build();
    }

    static void Click(string path) {
        // The path is the failure message when no button is found; the frame afterwards runs the
        // Start of panels the click opened and the destroys it queued.
        Assert.True(Host.Click(path), path);
        PlayerLoop.RunFrame(1f);
    }

    static string Text(string path) {
        return Host.Find(path).GetComponent<UILabel>().text;
    }

    static bool Shown(string path) {
        Transform found = Host.Find(path);
        // activeInHierarchy, so a panel under a hidden parent counts as not shown.
        return found != null && found.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Goes on with the month plan as the month event does, and passes the details page.
    /// </summary>
    static void OpenSummary() {
        // Only MonthPlanContinue is called, so no month is settled and money stays as it was; the
        // click passes the details page to reach the summary.
        NextYear_ActionManager.GetInstance().MonthPlanContinue();
        PlayerLoop.RunFrame(1f);
        Click("BuLuoEvents/NextYear_Action_ZongJie(Clone)/NextYear_Action_ZongJieDetails_Panel/OK_Button");
    }

    static ZhaoPin Doctor(int department, string name, int gender, int ability, int skill) {
        // Salary is ability * 300, so abilities 8 and 5 cost 2400 + 1500 = 3900; skill -1 leaves
        // no skill, and the doctor goes straight into the department's list without hiring.
        var doctor = new ZhaoPin { name = name, gender = gender, ability = ability, salary = ability * 300, department = GameTextManager.departmentName[department] };
        doctor.skill = skill < 0 ? null : GameTextManager.skillName[skill];
        GameDataManager.Get_department_peopleList(department).Add(doctor);
        return doctor;
    }

    [Fact]
    public void FacilityList_ShowsARowPerFacilityWithLock_CloseHides_ReopenRedraws() {
        Click("GamePlay_Panel/Building_Button");
        // One row per entry of deviceName, nine.
        Assert.Equal(GameTextManager.deviceName.Length, Host.Find("Building_Info_Panel/Scroll_View").childCount);
        Assert.Equal("挂号大厅", Text(Row + "/Name_Label"));
        Assert.Equal("1", Text(Row + "/Level_Label"));
        Assert.Equal("$2,000", Text(Row + "/Price_Label"));
        Assert.Equal("10人/日", Text(Row + "/Earn_Label"));
        Assert.Equal("+2人/日", Text(Row + "/NextLevelEarn_Label"));
        Assert.Equal("$20", Text(Row + "/Cost_Label"));
        Assert.Equal("$10,000", Text("Building_Info_Panel/Money_Label"));
        Assert.False(Shown(Row + "/Unlock_Panel"));
        // The third facility needs level 2, whose name, departmentLevelName[1], is 一级乙等.
        Assert.True(Shown(Row + "[2]/Unlock_Panel"));
        Assert.Equal("一级乙等", Text(Row + "[2]/Unlock_Panel/Label_2"));

        Click("Building_Info_Panel/Info_1_Sprite/Close_Button");
        Assert.False(Shown("Building_Info_Panel"));
        // The level is raised in the data, not through the panel; reopening redraws the price as
        // 2000 + 500 = 2500.
        GameDataManager.AddBuildingLevel(0);
        Click("GamePlay_Panel/Building_Button");
        Assert.Equal("2", Text(Row + "/Level_Label"));
        Assert.Equal("$2,500", Text(Row + "/Price_Label"));
    }

    [Fact]
    public void FacilityUpgrade_TakesThePriceAndSaves_TooLittleMoneyChangesNothing() {
        Click("GamePlay_Panel/Building_Button");
        Click(Row + "/Upgrade_Button");
        // The start money 10000 less the price 2000.
        Assert.Equal("$8,000", Text("GamePlay_Panel/Money_Label"));
        Assert.Equal("$8,000", Text("Building_Info_Panel/Money_Label"));
        Assert.Equal("2", Text(Row + "/Level_Label"));
        Assert.Equal("$2,500", Text(Row + "/Price_Label"));
        // 10 + 2 patients a day.
        Assert.Equal("12人/日", Text(Row + "/Earn_Label"));
        Assert.Equal("挂号大厅升级到2级，日均病患增多2人。", Text("BuLuoEvents/GameEvenNotify(Clone)/GameEvenNotify_Panel/Info_Label"));
        Click("BuLuoEvents/GameEvenNotify(Clone)/GameEvenNotify_Panel/OK_Button");
        Assert.Null(Host.Find("BuLuoEvents/GameEvenNotify(Clone)"));

        // Reloading shows that the level and money were saved, not only drawn.
        GameDataManager.LoadGameData();
        Assert.Equal(2, GameDataManager.gameData.buluo_building[0].level);
        Assert.Equal(8000, GameDataManager.GetMoneyTotal());

        // One less than the second facility's price of 3000, so the upgrade is refused and neither
        // money nor level changes.
        GameDataManager.SetMoneyTotal(2999);
        Click(Row + "[1]/Upgrade_Button");
        Assert.Equal("资金不足，无法升级。", Text("BuLuoEvents/GameEvenNotify(Clone)/GameEvenNotify_Panel/Info_Label"));
        Assert.Equal(2999, GameDataManager.GetMoneyTotal());
        Assert.Equal(1, GameDataManager.gameData.buluo_building[1].level);
    }

    [Fact]
    public void DepartmentList_SalaryAndIncomePerPatientFollowTheDoctors() {
        Click("GamePlay_Panel/Department_Button");
        Assert.Equal(GameTextManager.departmentName.Length, Host.Find("Department_Info_Panel/Scroll_View").childCount);
        Assert.Equal("内科", Text(DepartmentRow + "0/Name_Label"));
        Assert.Equal("$0", Text(DepartmentRow + "0/Salary_Label"));
        Assert.False(Shown(DepartmentRow + "1/Unlock_Panel"));
        Assert.Equal("一级乙等", Text(DepartmentRow + "2/Unlock_Panel/Label_2"));

        Doctor(0, "张伟", 1, 8, -1);
        Doctor(0, "王芳", 2, 5, -1);
        // The doctors went in through the data list, so the page is redrawn by hand before reading
        // it.
        GameDataManager.mainUI.RefreshUI(1, 0);
        PlayerLoop.RunFrame(1f);
        Assert.Equal("$3,900", Text(DepartmentRow + "0/Salary_Label"));
        // Per patient 8 / 10 * 20 + 5 / 10 * 20 = 16 + 10 = 26, the sum that SettleMonth
        // multiplies by each department's share of patients.
        Assert.Equal("$26/人", Text(DepartmentRow + "0/Earn_Label"));
    }

    [Fact]
    public void DepartmentUpgrade_TakesThePriceAndRaisesLevelPriceAndIncome() {
        Click("GamePlay_Panel/Department_Button");
        Click(DepartmentRow + "0/Upgrade_Button");
        // 10000 less 内科's price of 1000; the next price is 1000 + 200.
        Assert.Equal(9000, GameDataManager.GetMoneyTotal());
        Assert.Equal("2", Text(DepartmentRow + "0/Level_Label"));
        Assert.Equal("$1,200", Text(DepartmentRow + "0/Price_Label"));
        Assert.Equal(22, GameDataManager.gameData.buluo_department[0].earnPer);
        Assert.Equal("内科科室升级到2级，诊费收入有所提高。", Text("BuLuoEvents/GameEvenNotify(Clone)/GameEvenNotify_Panel/Info_Label"));
        // Read back from the save store, so the new level was saved.
        Assert.Equal(2, GameAntiCheatManager.GetGameData<int>("buluo_department_level_0"));
    }

    [Fact]
    public void StaffList_ShowsTheDepartmentsDoctors_CloseRemovesIt() {
        Doctor(0, "张伟", 1, 10, 5);
        Doctor(0, "王芳", 2, 2, -1);
        Click("GamePlay_Panel/Department_Button");
        Click(DepartmentRow + "0/People_Button");
        Assert.Equal("内科", Text(Staff + "/Title_Label"));
        string row = Staff + "/Scroll_View/Department_people_InfoElement(Clone)";
        Assert.Equal("张伟", Text(row + "/Name_Label"));
        Assert.Equal("男", Text(row + "/Gender_Label"));
        // Ability 10 takes abilityColor[4] and ability 2 takes abilityColor[0], white; a doctor
        // without a skill shows the colour tag alone, and this salary is shown without a thousands
        // separator.
        Assert.Equal("[ff8000]神医", Text(row + "/Skill_Label"));
        Assert.Equal("[ff8000]10", Text(row + "/Ability_Label"));
        Assert.Equal("$3000", Text(row + "/Salary_Label"));
        Assert.Equal("女", Text(row + "[1]/Gender_Label"));
        Assert.Equal("[ffffff]", Text(row + "[1]/Skill_Label"));
        Assert.Equal("[ffffff]2", Text(row + "[1]/Ability_Label"));

        Click(Staff + "/Close_Button");
        Assert.Null(Host.Find(Staff));
    }

    [Fact]
    public void Dismissal_NoKeepsTheDoctor_OkRemovesThatOneAndRedraws() {
        Doctor(0, "张伟", 1, 8, -1);
        ZhaoPin kept = Doctor(0, "王芳", 2, 5, -1);
        Click("GamePlay_Panel/Department_Button");
        Click(DepartmentRow + "0/People_Button");
        string row = Staff + "/Scroll_View/Department_people_InfoElement(Clone)";
        Click(row + "/JieGu_Button");
        Assert.Equal("是否要解雇张伟医生？", Text("BuLuoEvents/Department_people_remove(Clone)/Department_people_remove_Panel/Info_Label"));
        Click("BuLuoEvents/Department_people_remove(Clone)/Department_people_remove_Panel/No_Button");
        Assert.Null(Host.Find("BuLuoEvents/Department_people_remove(Clone)"));
        Assert.Equal(2, GameDataManager.Get_department_peopleList(0).Count);

        Click(row + "/JieGu_Button");
        Click("BuLuoEvents/Department_people_remove(Clone)/Department_people_remove_Panel/OK_Button");
        // Only the dismissed doctor leaves and the remaining entry is the same object; the salary
        // left is 5 * 300 = 1500.
        Assert.Equal(new[] { kept }, GameDataManager.Get_department_peopleList(0));
        Assert.Equal("$1,500", Text(DepartmentRow + "0/Salary_Label"));
        Assert.Equal(1, Host.Find(Staff + "/Scroll_View").childCount);
        Assert.Equal("王芳", Text(row + "/Name_Label"));
    }

    /// <summary>
    /// Seeds: 5 a money gain, 4 a money loss, 1 a reputation gain, 2 a reputation loss. The leader
    /// sits in both departments that can be drawn at level 1.
    /// </summary>
    [Theory]
    [InlineData(5, 4, 2, 0, 1)]
    [InlineData(5, 2, 1, 0, 1)]
    [InlineData(4, 5, 0, 0, -1)]
    [InlineData(4, 1, -2, 0, -1)]
    [InlineData(1, 3, 0, 2, 0)]
    [InlineData(2, 0, 0, -2, 0)]
    [InlineData(2, 5, 0, 0, 0)]
    public void MonthEvent_AppliesTheNamedChange_TheLeadersSkillDoublesOrCancelsIt(int seed, int skill, int moneyTimes, int shengWangTimes, int incomeTimes) {
        ZhaoPin leader = Doctor(0, "张伟", 1, 5, skill);
        GameDataManager.Get_department_peopleList(1).Add(leader);
        int money = GameDataManager.GetMoneyTotal();
        int shengWang = GameDataManager.GetShengWang();

        UnityEngine.Random.InitState(seed);
        Click("GamePlay_Panel/NextMonth_Button");
        int amount = int.Parse(Regex.Match(Text(Event + "Info_Label"), @"\[00ff00\]\$?(\d+)").Groups[1].Value);
        // moneyTimes is the multiple of the event's amount on top of buluo_profitTotal: for seed
        // 5, 妙手 (skill 4) doubles the gain and 平庸 (2) leaves it; for seed 4, 神医 (5) cancels the
        // loss and 粗心 (1) doubles it.
        Assert.Equal(money + GameDataManager.gameData.buluo_profitTotal + moneyTimes * amount, GameDataManager.GetMoneyTotal());
        // For seed 1, 仁心 (3) doubles the reputation gain; for seed 2, 暴躁 (0) doubles the loss and
        // 神医 (5) cancels it.
        Assert.Equal(shengWang + shengWangTimes * amount, GameDataManager.GetShengWang());
        Assert.Equal("$" + GameDataManager.GetMoneyTotal().ToString("###,###"), Text("GamePlay_Panel/Money_Label"));
        // incomeThisMonth keeps the event's own signed amount whatever the skill, so a doubled or
        // cancelled loss still records -1 times the amount.
        Assert.Equal(incomeTimes * amount, NextYear_Action_Shijian_Panel.incomeThisMonth);

        // Btn_2 closes the event and opens the summary on its details page.
        Click(Event + "Btn_2_Button");
        Assert.Null(Host.Find("BuLuoEvents/NextYear_Action_Shijian(Clone)"));
        Assert.True(Shown("BuLuoEvents/NextYear_Action_ZongJie(Clone)/NextYear_Action_ZongJieDetails_Panel"));
    }

    [Fact]
    public void MonthEvent_MoneyAtOrBelowZero_ShowsTheBankruptcyEndingWhoseOkQuits() {
        bool quit = false;
        System.Action onQuit = () => quit = true;
        GameDataManager.SetMoneyTotal(-100000);
        Click("GamePlay_Panel/NextMonth_Button");
        // With money at or below zero, Btn_3 removes the event, no summary follows, and the ending
        // panel shows its bankruptcy text.
        Click(Event + "Btn_3_Button");
        Assert.Null(Host.Find("BuLuoEvents/NextYear_Action_Shijian(Clone)"));
        Assert.Null(Host.Find("BuLuoEvents/NextYear_Action_ZongJie(Clone)"));
        Assert.Contains("破产", Text("BuLuoEvents/NextYear_Action_JuQingEnd_Panel/Info_Label"));

        // quitting is a static event, so the handler is removed in finally and cannot outlive this
        // test.
        Application.quitting += onQuit;
        try {
            Click("BuLuoEvents/NextYear_Action_JuQingEnd_Panel/OK_Button");
        } finally {
            Application.quitting -= onQuit;
        }
        Assert.True(quit);
    }

    [Fact]
    public void MonthSummary_ShowsTheSettledTotalsThenClearsThem_LevelUpOrShortfall_OkEndsTheMonth() {
        Doctor(0, "张伟", 1, 5, -1);
        UnityEngine.Random.InitState(3); // 无事发生
        Click("GamePlay_Panel/NextMonth_Button");
        // 挂号大厅 and 门诊楼 bring (10 + 15) * 30 = 750 patients, all for 内科, the only department with a
        // doctor; 750 * (5 / 10 * 20) = 7500.
        Assert.Equal(7500, GameDataManager.gameData.buluo_departmentIncome[0]);
        Click(Event + "Btn_1_Button");
        // The details page comes first, so the summary panel is still hidden.
        Assert.False(Shown(Summary));
        Click("BuLuoEvents/NextYear_Action_ZongJie(Clone)/NextYear_Action_ZongJieDetails_Panel/OK_Button");
        Assert.Equal("$1,500", Text(Summary + "Salary_Label"));
        Assert.Equal("$1,500", Text(Summary + "Cost_Label"));
        Assert.Equal("$7,500", Text(Summary + "Income_Label"));
        // Income 7500 less salary 5 * 300 = 1500 and facility costs (20 + 30) * 30 = 1500.
        Assert.Equal("$4,500", Text(Summary + "Profit_Label"));
        Assert.Equal("750", Text(Summary + "PeopleCured_Label"));
        // 10000 + 4500.
        Assert.Equal(14500, GameDataManager.GetMoneyTotal());
        // After the summary is shown the saved totals read zero.
        Assert.Equal(0, GameAntiCheatManager.GetGameData<int>("buluo_incomeTotal"));
        Assert.Equal(0, GameAntiCheatManager.GetGameData<int>("buluo_departmentIncome_0"));
        // Level 1 needs 20000 money and 20 reputation: 20000 - 14500 = 5500 and 20 - 10 = 10, so
        // no level is gained and Info_3 stays hidden.
        Assert.Equal("$5,500", Text(Summary + "Info_1/NeedMoney_Label"));
        Assert.Equal("10", Text(Summary + "Info_2/NeedShengWang_Label"));
        Assert.False(Shown(Summary + "Info_3"));
        Assert.Equal(1, GameDataManager.gameData.buluo_level);

        Click(Summary + "OK_Button");
        Assert.EndsWith("本月结束", Text("GamePlay_Panel/Buluo_News_Label"));
        Assert.Null(Host.Find("BuLuoEvents/NextYear_Action_ZongJie(Clone)"));

        // Reopened without a new settlement: the money now suffices and reputation is still 10
        // short.
        GameDataManager.SetMoneyTotal(20000);
        OpenSummary();
        // The totals were cleared, and the zero income is expected as a bare "$".
        Assert.Equal("$", Text(Summary + "Income_Label"));
        Assert.Equal("已足够", Text(Summary + "Info_1/NeedMoney_Label"));
        Assert.Equal("10", Text(Summary + "Info_2/NeedShengWang_Label"));
        Assert.False(Shown(Summary + "Info_3"));
        Click(Summary + "OK_Button");

        // With 20 reputation and 20000 money both needs are met: the level becomes 2, which
        // unlocks department 3 (needs level 2) but not department 4 (needs level 3).
        GameDataManager.SetShengWang(20);
        OpenSummary();
        Assert.True(Shown(Summary + "Info_3"));
        Assert.Equal(2, GameAntiCheatManager.GetGameData<int>("buluo_level"));
        Assert.False(GameDataManager.gameData.buluo_department[3].isLocked);
        Assert.True(GameDataManager.gameData.buluo_department[4].isLocked);
        Click(Summary + "OK_Button");

        // At level 9, the last entry of departmentLevelName, no needs are shown and the level
        // stays 9.
        GameDataManager.gameData.buluo_level = 9;
        OpenSummary();
        Assert.False(Shown(Summary + "Info_1"));
        Assert.False(Shown(Summary + "Info_3"));
        Assert.Equal(9, GameDataManager.gameData.buluo_level);
    }

    [Fact]
    public void AdCallbacks_MonthEndRewardAddsTheBonus_RefreshMakesANewHiringList() {
        // The summary opens without a settlement, so the money is still the starting 10000.
        OpenSummary();
        GameDataManager.needHide = true;
        Click(Summary + "WatchAds_Button");
        Assert.False(GameDataManager.needHide);
        Assert.True(Shown(Summary + "Info_5"));

        // The reward callback is called by name through Host: 10000 + 5000 money and 10 + 20
        // reputation, the values of gameAds_monthEnd.
        Assert.True(Host.Call("GameAdsManager.GetReward_monthEnd"));
        PlayerLoop.RunFrame(1f);
        Assert.Equal(15000, GameDataManager.GetMoneyTotal());
        Assert.Equal(30, GameDataManager.GetShengWang());
        Assert.Equal("$15,000", Text("GamePlay_Panel/Money_Label"));
        Assert.True(Shown(Summary + "WatchAdsNotify_Panel"));
        Assert.Equal("$5000", Text(Summary + "WatchAdsNotify_Panel/Money_Label"));
        Assert.False(Shown(Summary + "WatchAds_Button"));
        Click(Summary + "WatchAdsNotify_Panel/OK_Button");
        Assert.False(Shown(Summary + "WatchAdsNotify_Panel"));

        var before = GameDataManager.gameData.buluo_zhaoPinList;
        Assert.True(Host.Call("GameAdsManager.GetReward_refresh"));
        Assert.NotSame(before, GameDataManager.gameData.buluo_zhaoPinList);
        Assert.Equal(5, GameDataManager.gameData.buluo_zhaoPinList.Count);
        // Only 内科 and 外科 need level 1, so a level-1 hiring list draws from those two alone.
        Assert.All(GameDataManager.gameData.buluo_zhaoPinList, people => Assert.Contains(people.department, new[] { "内科", "外科" }));
        Assert.True(Shown("ZhaoPin_Panel"));
    }

    [Fact]
    public void Restart_CancelKeepsTheGame_OkLoadsANewGameAndShowsTheMenu() {
        Click("GamePlay_Panel/Building_Button");
        Click(Row + "/Upgrade_Button");
        Click("GamePlay_Panel/Restart_Button");
        // Cancel keeps the facility upgrade: 10000 - 2000 = 8000.
        Click("BuLuoEvents/RestartWarning(Clone)/Cancel_Button");
        Assert.Null(Host.Find("BuLuoEvents/RestartWarning(Clone)"));
        Assert.Equal(8000, GameDataManager.GetMoneyTotal());

        Click("GamePlay_Panel/Restart_Button");
        Click("BuLuoEvents/RestartWarning(Clone)/OK_Button");
        Assert.True(Shown("GameMenu_Panel"));
        Assert.False(Shown("Building_Info_Panel"));
        // OK starts over: start money, reputation and level name come back and the facility
        // upgrade is gone.
        Assert.Equal("$10,000", Text("GamePlay_Panel/Money_Label"));
        Assert.Equal("10", Text("GamePlay_Panel/ShengWang_Label"));
        Assert.Equal("一级丙等", Text("GamePlay_Panel/Level_Label"));
        Assert.Equal(1, GameDataManager.gameData.buluo_building[0].level);
    }

    [Fact]
    public void NewsLabel_KeepsTheNewest260Characters() {
        // The argument holds a backslash and an n, which AddText turns into a line break; the
        // label starts with the opening message.
        Buluo_News_Label.AddText("第一条\\n第二条");
        Assert.Equal("医院开业了。\n第一条\n第二条", Buluo_News_Label.GetText());
        string text = new string('a', 299) + "b";
        Buluo_News_Label.AddText(text);
        // Of the old text plus 300 new characters only the newest 260 remain, the new text from
        // index 300 - 260 = 40.
        Assert.Equal(text.Substring(40), Buluo_News_Label.GetText());
    }

    [Fact]
    public void Indicator_CyclesWhileTheMonthRuns_HiddenWhenItGoesOn() {
        Click("GamePlay_Panel/NextMonth_Button");
        // Each frame adds a dot, and after three dots it starts again at one.
        Assert.Equal("经营中.", Text("GamePlay_Panel/NextYear_ZhanLueZhong"));
        PlayerLoop.RunFrame(1f);
        Assert.Equal("经营中..", Text("GamePlay_Panel/NextYear_ZhanLueZhong"));
        PlayerLoop.RunFrame(1f);
        Assert.Equal("经营中...", Text("GamePlay_Panel/NextYear_ZhanLueZhong"));
        PlayerLoop.RunFrame(1f);
        Assert.Equal("经营中.", Text("GamePlay_Panel/NextYear_ZhanLueZhong"));
        Click(Event + "Btn_1_Button");
        // Going on with the month hides the indicator.
        Assert.False(Shown("GamePlay_Panel/NextYear_ZhanLueZhong"));
    }

    [Fact]
    public void LimitWarning_ShowsItsTwoTexts_EitherButtonContinuesTheMonthPlan() {
        foreach (string button in new[] { "Close_Button", "OK_Button" }) {
            // The dialog is built by hand under BuLuoEvents, and the frame run lets its Start run
            // before the buttons are clicked.
            var dialog = new GameObject("BuLuo_Warning");
            dialog.transform.parent = GameObject.Find("BuLuoEvents").transform;
            foreach (string name in new[] { "Close_Button", "OK_Button", "Info_Label" }) {
                new GameObject(name).transform.parent = dialog.transform;
            }
            dialog.transform.Find("Close_Button").gameObject.AddComponent<UIButton>();
            dialog.transform.Find("OK_Button").gameObject.AddComponent<UIButton>();
            var warning = dialog.AddComponent<BuLuo_Warning>();
            warning.label_info = dialog.transform.Find("Info_Label").gameObject.AddComponent<UILabel>();
            PlayerLoop.RunFrame(1f);

            warning.SetInfo(0);
            Assert.StartsWith("部落物品的数量已经达到了30个。", warning.label_info.text);
            warning.SetInfo(1);
            Assert.StartsWith("已发现的部落的数量已经达到了30个。", warning.label_info.text);
            warning.SetInfo(2);
            Assert.StartsWith("已发现的部落", warning.label_info.text);

            Click("BuLuoEvents/BuLuo_Warning/" + button);
            // Either button removes the dialog and opens the month summary, which is destroyed by
            // name so that the second pass starts without one.
            Assert.Null(Host.Find("BuLuoEvents/BuLuo_Warning"));
            Assert.True(Shown("BuLuoEvents/NextYear_Action_ZongJie(Clone)"));
            Object.Destroy(GameObject.Find("NextYear_Action_ZongJie(Clone)"));
            PlayerLoop.RunFrame(1f);
        }
    }

    [Fact]
    public void Saves_EachTypeReadsBack_AMissingKeyReadsTheDefault() {
        GameAntiCheatManager.SaveGameData(-7, "int");
        GameAntiCheatManager.SaveGameData("医院", "string");
        GameAntiCheatManager.SaveGameData(2.5f, "float");
        GameAntiCheatManager.SaveGameData(true, "bool");
        Assert.Equal(-7, GameAntiCheatManager.GetGameData<int>("int"));
        Assert.Equal("医院", GameAntiCheatManager.GetGameData<string>("string"));
        // 2.5 is exact in binary floating point, so the float compares equal without a tolerance.
        Assert.Equal(2.5f, GameAntiCheatManager.GetGameData<float>("float"));
        Assert.True(GameAntiCheatManager.GetGameData<bool>("bool"));
        Assert.Equal(0, GameAntiCheatManager.GetGameData<int>("missing"));
        Assert.Equal("", GameAntiCheatManager.GetGameData<string>("missing"));
        Assert.Equal(0f, GameAntiCheatManager.GetGameData<float>("missing"));
        Assert.False(GameAntiCheatManager.GetGameData<bool>("missing"));
    }

    [Fact]
    public void HelpPanel_OkHidesIt() {
        Click("GamePlay_Panel/Department_Button");
        Click("Department_Info_Panel/Info_1_Sprite/Question_Button");
        Assert.True(Shown("Department_Info_Panel/Question_Panel"));
        Click("Department_Info_Panel/Question_Panel/OK_Button");
        Assert.False(Shown("Department_Info_Panel/Question_Panel"));
    }
}

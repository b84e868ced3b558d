using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the game state and the rules that change it. Values are saved through
/// GameAntiCheatManager under keys named after the GameData fields.
/// </summary>
public static class GameDataManager {

    public static GameData gameData;
    public static GamePlay_Panel mainUI; //主界面
    public static bool needHide; //点击广告按钮后清除

    public static int GetMoneyTotal() {
        return gameData.buluo_moneyTotal;
    }

    public static void SetMoneyTotal(int money) {
        gameData.buluo_moneyTotal = money;
        SaveGameData(money, "buluo_moneyTotal");
    }

    public static int GetShengWang() {
        return gameData.buluo_shengWang;
    }

    public static void SetShengWang(int shengwang) {
        gameData.buluo_shengWang = shengwang;
        SaveGameData(shengwang, "buluo_shengWang");
    }

    public static void SaveGameData(int data, string saveName) {
        GameAntiCheatManager.SaveGameData(data, saveName);
    }

    /// <summary>
    /// Writes a new game's save: level 1, the starting money and reputation, every facility and
    /// department at level 1, the month totals at 0.
    /// </summary>
    public static void CreateNewGameData() {
        SaveGameData(1, "buluo_level");
        SaveGameData(10000, "buluo_moneyTotal");
        SaveGameData(10, "buluo_shengWang");
        SaveGameData(0, "buluo_salaryTotal");
        SaveGameData(0, "buluo_costTotal");
        SaveGameData(0, "buluo_incomeTotal");
        SaveGameData(0, "buluo_profitTotal");
        SaveGameData(0, "buluo_peopleCured");
        for (int i = 0; i < GameTextManager.deviceName.Length; i++) {
            SaveGameData(1, "buluo_building_level_" + i);
        }
        for (int i = 0; i < GameTextManager.departmentName.Length; i++) {
            SaveGameData(1, "buluo_department_level_" + i);
            SaveGameData(0, "buluo_departmentIncome_" + i);
        }
    }

    /// <summary>
    /// Reads the save into a new gameData. Each entry is built from the tables and its saved level;
    /// the doctors start empty, since hiring is not saved.
    /// </summary>
    public static void LoadGameData() {
        gameData = new GameData();
        gameData.buluo_level = GameAntiCheatManager.GetGameData<int>("buluo_level");
        gameData.buluo_moneyTotal = GameAntiCheatManager.GetGameData<int>("buluo_moneyTotal");
        gameData.buluo_shengWang = GameAntiCheatManager.GetGameData<int>("buluo_shengWang");
        gameData.buluo_salaryTotal = GameAntiCheatManager.GetGameData<int>("buluo_salaryTotal");
        gameData.buluo_costTotal = GameAntiCheatManager.GetGameData<int>("buluo_costTotal");
        gameData.buluo_incomeTotal = GameAntiCheatManager.GetGameData<int>("buluo_incomeTotal");
        gameData.buluo_profitTotal = GameAntiCheatManager.GetGameData<int>("buluo_profitTotal");
        gameData.buluo_peopleCured = GameAntiCheatManager.GetGameData<int>("buluo_peopleCured");

        for (int i = 0; i < GameTextManager.deviceName.Length; i++) {
            BuLuo_Building building = new BuLuo_Building();
            building.name = GameTextManager.deviceName[i];
            building.level = GameAntiCheatManager.GetGameData<int>("buluo_building_level_" + i);
            building.price = GameTextManager.devicePrice[i] + GameTextManager.deviceEarnPer_increasePrice[i] * (building.level - 1);
            building.earnPer = GameTextManager.deviceEarnPer[i] + GameTextManager.deviceEarnPer_increaseAmount[i] * (building.level - 1);
            building.costPer = GameTextManager.deviceCostPer[i];
            gameData.buluo_building.Add(building);
        }

        int departmentAmount = GameTextManager.departmentName.Length;
        gameData.buluo_department_people = new List<ZhaoPin>[departmentAmount];
        gameData.buluo_departmentIncome = new int[departmentAmount];
        for (int i = 0; i < departmentAmount; i++) {
            BuLuo_Department department = new BuLuo_Department();
            department.name = GameTextManager.departmentName[i];
            department.level = GameAntiCheatManager.GetGameData<int>("buluo_department_level_" + i);
            department.price = GameTextManager.departmentPrice[i] + GameTextManager.departmentEarnPer_increasePrice[i] * (department.level - 1);
            department.earnPer = GameTextManager.departmentEarnPer[i] + GameTextManager.departmentEarnPer_increaseAmount[i] * (department.level - 1);
            gameData.buluo_department.Add(department);
            gameData.buluo_department_people[i] = new List<ZhaoPin>();
            gameData.buluo_departmentIncome[i] = GameAntiCheatManager.GetGameData<int>("buluo_departmentIncome_" + i);
        }

        UpdateBuildingLockStatus();
        UpdateDepartmentLockStatus();
        GenerateZhaoPinList();
    }

    /// <summary>
    /// Redraws the main UI after a new game has been loaded.
    /// </summary>
    public static void ReStart() {
        mainUI.UpdateUI();
    }

    /// <summary>
    /// price and earnPer grow by their step, so price stays the next upgrade's cost, base + step *
    /// (level - 1), as the row computes it.
    /// </summary>
    public static void AddBuildingLevel(int i) {
        BuLuo_Building building = gameData.buluo_building[i];
        building.level++;
        building.price += GameTextManager.deviceEarnPer_increasePrice[i];
        building.earnPer += GameTextManager.deviceEarnPer_increaseAmount[i];
    }

    public static void AddDepartmentLevel(int i) {
        BuLuo_Department department = gameData.buluo_department[i];
        department.level++;
        department.price += GameTextManager.departmentEarnPer_increasePrice[i];
        department.earnPer += GameTextManager.departmentEarnPer_increaseAmount[i];
    }

    /// <summary>
    /// Saves the level of every facility and department.
    /// </summary>
    public static void UpdateDataInfo_upgrade() {
        for (int i = 0; i < gameData.buluo_building.Count; i++) {
            SaveGameData(gameData.buluo_building[i].level, "buluo_building_level_" + i);
        }
        for (int i = 0; i < gameData.buluo_department.Count; i++) {
            SaveGameData(gameData.buluo_department[i].level, "buluo_department_level_" + i);
        }
    }

    public static void UpdateDepartmentLockStatus() {
        for (int i = 0; i < gameData.buluo_department.Count; i++) {
            gameData.buluo_department[i].isLocked = gameData.buluo_level < GameTextManager.departmentNeedLevel[i];
        }
    }

    public static void UpdateBuildingLockStatus() {
        for (int i = 0; i < gameData.buluo_building.Count; i++) {
            gameData.buluo_building[i].isLocked = gameData.buluo_level < GameTextManager.deviceNeedLevel[i];
        }
    }

    public static List<ZhaoPin> Get_department_peopleList(int i) {
        return gameData.buluo_department_people[i];
    }

    public static ZhaoPin Get_department_people(int i, int j) {
        return gameData.buluo_department_people[i][j];
    }

    public static void RemoveDepartmentPeopleList(int i, int j) {
        gameData.buluo_department_people[i].RemoveAt(j);
    }

    /// <summary>
    /// The most able doctor of the department, or an empty ZhaoPin (skill null) where it has none
    /// or does not exist.
    /// </summary>
    public static ZhaoPin GetDepartmentLeader(int i) {
        ZhaoPin leader = new ZhaoPin();
        if (i >= 0 && i < gameData.buluo_department_people.Length) {
            foreach (ZhaoPin people in gameData.buluo_department_people[i]) {
                if (people.ability > leader.ability) {
                    leader = people;
                }
            }
        }
        return leader;
    }

    /// <summary>
    /// Plain and bad skills ([0]-[2]) and unknown ones take abilityColor[0]; [3]-[5] a colour each.
    /// </summary>
    public static string GetSkillColor(string skill) {
        int i = System.Array.IndexOf(GameTextManager.skillName, skill);
        if (i < 3) {
            return GameTextManager.abilityColor[0];
        }
        return GameTextManager.abilityColor[i - 1];
    }

    /// <summary>
    /// 1-3 white, 4-5, 6-7, 8-9 and 10 a colour each.
    /// </summary>
    public static string GetAbilityColor(int ability) {
        if (ability <= 3) {
            return GameTextManager.abilityColor[0];
        } else if (ability <= 5) {
            return GameTextManager.abilityColor[1];
        } else if (ability <= 7) {
            return GameTextManager.abilityColor[2];
        } else if (ability <= 9) {
            return GameTextManager.abilityColor[3];
        }
        return GameTextManager.abilityColor[4];
    }

    /// <summary>
    /// A new hiring list of five candidates for the unlocked departments; the salary grows with the
    /// ability.
    /// </summary>
    public static void GenerateZhaoPinList() {
        List<int> unlocked = new List<int>();
        for (int i = 0; i < gameData.buluo_department.Count; i++) {
            if (!gameData.buluo_department[i].isLocked) {
                unlocked.Add(i);
            }
        }

        gameData.buluo_zhaoPinList = new List<ZhaoPin>();
        for (int i = 0; i < 5; i++) {
            ZhaoPin people = new ZhaoPin();
            people.name = GameTextManager.zhaoPinName[Random.Range(0, GameTextManager.zhaoPinName.Length)];
            people.gender = Random.Range(1, 3);
            people.department = GameTextManager.departmentName[unlocked[Random.Range(0, unlocked.Count)]];
            // 最后一个值表示没有技能
            int skill = Random.Range(0, GameTextManager.skillName.Length + 1);
            if (skill < GameTextManager.skillName.Length) {
                people.skill = GameTextManager.skillName[skill];
            }
            people.ability = Random.Range(1, 11);
            people.salary = people.ability * 600;
            gameData.buluo_zhaoPinList.Add(people);
        }
    }
}

/*
 * Builds a Unity UI scene in code, so the game's components can run without an editor scene, and
 * drives it from outside. Build first makes inactive prefab objects and wires their component
 * fields, then builds the UIRoot page tree. It activates that tree and runs its first frame.
 * Click, Call and Hire act on the running game the way a player, the ad SDK or the hiring page
 * would. Find and Active turn slash paths into objects and objects into paths, using the same
 * "[k]" numbering, so any path Active lists can be passed back to Click.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part, which Unity does for the game: the objects of the scene and the prefabs, named as
/// the code looks them up and with their inspector fields wired, the clicks, and the calls that the
/// ad SDK makes. Paths are relative to the UI root; the k-th of same-named siblings is "Name[k]".
/// </summary>
public static class Host {

    /// <summary>
    /// The scene root from the latest Build; it is null before the first Build, and Find, Active
    /// and Click read it without a check, so Build must run first.
    /// </summary>
    static GameObject Root;

    /// <summary>
    /// Builds the scene, as a scene load does, and runs its first frame.
    /// </summary>
    public static void Build() {
        // On a rebuild the old tree is destroyed, and a frame runs with no time passing so Unity's
        // deferred Destroy takes effect before same-named objects are made again.
        if (Root != null) {
            UnityEngine.Object.Destroy(Root);
            PlayerLoop.RunFrame(0f);
        }
        // Prefabs come first and stay inactive outside Root, so their components do not Awake
        // until a copy is instantiated.
        GameObject gameEvenNotify = Prefab("GameEvenNotify");
        // The panel sits on a child of the prefab object because GameEvenNotify_Panel's OK
        // destroys transform.parent, which is the whole notice.
        var notify = Make<GameEvenNotify_Panel>(gameEvenNotify.transform, "GameEvenNotify_Panel");
        notify.label_title = Label(notify.transform, "Title_Label");
        notify.label_info = Label(notify.transform, "Info_Label");
        Button(notify.transform, "OK_Button");

        GameObject remove = Prefab("Department_people_remove");
        var removePanel = Make<Department_people_remove_Panel>(remove.transform, "Department_people_remove_Panel");
        removePanel.label_title = Label(removePanel.transform, "Title_Label");
        removePanel.label_info = Label(removePanel.transform, "Info_Label");
        Button(removePanel.transform, "OK_Button");
        Button(removePanel.transform, "No_Button");

        var peopleElement = Prefab("Department_people_InfoElement").AddComponent<Department_people_InfoElement>();
        peopleElement.name = Label(peopleElement.transform, "Name_Label");
        peopleElement.gender = Label(peopleElement.transform, "Gender_Label");
        peopleElement.department = Label(peopleElement.transform, "Department_Label");
        peopleElement.skill = Label(peopleElement.transform, "Skill_Label");
        peopleElement.ability = Label(peopleElement.transform, "Ability_Label");
        peopleElement.salary = Label(peopleElement.transform, "Salary_Label");
        peopleElement.btn_jieGu = Button(peopleElement.transform, "JieGu_Button");
        peopleElement.department_people_remove_Panel = remove;

        var peoplePanel = Prefab("Department_people_Info_Panel").AddComponent<Department_people_Info_Panel>();
        peoplePanel.title = Label(peoplePanel.transform, "Title_Label");
        peoplePanel.scroll_prefab = peopleElement.gameObject;
        peoplePanel.scroll_prefab_parent = Make(peoplePanel.transform, "Scroll_View");
        peoplePanel.btn_close = Button(peoplePanel.transform, "Close_Button");

        var building = Prefab("Building_InfoElement").AddComponent<Building_InfoElement>();
        building.name = Label(building.transform, "Name_Label");
        building.level = Label(building.transform, "Level_Label");
        building.price = Label(building.transform, "Price_Label");
        building.earn = Label(building.transform, "Earn_Label");
        building.nextLevelEarn = Label(building.transform, "NextLevelEarn_Label");
        building.cost = Label(building.transform, "Cost_Label");
        building.btn_upgrade = Button(building.transform, "Upgrade_Button");
        // The facility and department elements share this one notice prefab.
        building.gameEventNotify = gameEvenNotify;
        building.unlock_panel = Make(building.transform, "Unlock_Panel");
        building.unlock_label_1 = Label(building.unlock_panel.transform, "Label_1");
        building.unlock_label_2 = Label(building.unlock_panel.transform, "Label_2");

        var department = Prefab("Department_InfoElement").AddComponent<Department_InfoElement>();
        department.name = Label(department.transform, "Name_Label");
        department.level = Label(department.transform, "Level_Label");
        department.price = Label(department.transform, "Price_Label");
        department.salary = Label(department.transform, "Salary_Label");
        department.earn = Label(department.transform, "Earn_Label");
        department.nextLevel = Label(department.transform, "NextLevel_Label");
        department.btn_people = Button(department.transform, "People_Button");
        department.btn_upgrade = Button(department.transform, "Upgrade_Button");
        department.Department_people_Info_Panel = peoplePanel.gameObject;
        department.gameEventNotify = gameEvenNotify;
        department.unlock_panel = Make(department.transform, "Unlock_Panel");
        department.unlock_label_1 = Label(department.unlock_panel.transform, "Label_1");
        department.unlock_label_2 = Label(department.unlock_panel.transform, "Label_2");

        GameObject restartWarning = Prefab("RestartWarning");
        restartWarning.AddComponent<RestartWarning>();
        Label(restartWarning.transform, "Info_Label").text = "确定要重新开始游戏吗？";
        Button(restartWarning.transform, "Cancel_Button");
        Button(restartWarning.transform, "OK_Button");

        GameObject shijian = Prefab("NextYear_Action_Shijian");
        var shijianPanel = Make<NextYear_Action_Shijian_Panel>(shijian.transform, "NextYear_Action_Shijian_Panel");
        shijianPanel.label_info = Label(shijianPanel.transform, "Info_Label");
        shijianPanel.btn_1 = Button(shijianPanel.transform, "Btn_1_Button");
        // Each button's text child is named just "Label", so its path goes through the button, as
        // in "Btn_1_Button/Label".
        shijianPanel.label_1 = Label(shijianPanel.btn_1.transform, "Label", "好的");
        shijianPanel.btn_2 = Button(shijianPanel.transform, "Btn_2_Button");
        shijianPanel.label_2 = Label(shijianPanel.btn_2.transform, "Label", "知道了");
        shijianPanel.btn_3 = Button(shijianPanel.transform, "Btn_3_Button");
        shijianPanel.label_3 = Label(shijianPanel.btn_3.transform, "Label", "继续");

        GameObject zongJie = Prefab("NextYear_Action_ZongJie");
        Transform details = Make<NextYear_Action_ZongJieDetails_Panel>(zongJie.transform, "NextYear_Action_ZongJieDetails_Panel").transform;
        Label(details, "Title_Label", "本月经营明细");
        Button(details, "OK_Button");
        Button(details, "Left_Button");
        Button(details, "Right_Button");
        var summary = Make<NextYear_Action_ZongJie_Panel>(zongJie.transform, "NextYear_Action_ZongJie_Panel");
        // In this prefab the details panel starts visible and the summary hidden.
        summary.gameObject.SetActive(false);
        summary.label_buluo_salaryTotal = Label(summary.transform, "Salary_Label");
        summary.label_buluo_costTotal = Label(summary.transform, "Cost_Label");
        summary.label_buluo_incomeTotal = Label(summary.transform, "Income_Label");
        summary.label_buluo_profitTotal = Label(summary.transform, "Profit_Label");
        summary.label_buluo_peopleCured = Label(summary.transform, "PeopleCured_Label");
        summary.obj_info_1 = Make(summary.transform, "Info_1");
        summary.label_need_money = Label(summary.obj_info_1.transform, "NeedMoney_Label");
        summary.obj_info_2 = Make(summary.transform, "Info_2");
        summary.label_need_shengwang = Label(summary.obj_info_2.transform, "NeedShengWang_Label");
        summary.obj_info_3 = Make(summary.transform, "Info_3");
        Label(summary.obj_info_3.transform, "Label", "医院等级提升了！");
        summary.obj_info_5 = Make(summary.transform, "Info_5");
        Label(summary.obj_info_5.transform, "Label", "广告播放中……");
        Button(summary.transform, "OK_Button");
        Button(summary.transform, "WatchAds_Button");
        summary.watchAdsNotify_Panel = Make(summary.transform, "WatchAdsNotify_Panel");
        summary.watchAdsNotify_Panel.SetActive(false);
        summary.watchAdsNotify_money = Label(summary.watchAdsNotify_Panel.transform, "Money_Label");
        summary.watchAdsNotify_shengwang = Label(summary.watchAdsNotify_Panel.transform, "ShengWang_Label");
        Button(summary.watchAdsNotify_Panel.transform, "OK_Button");

        // The scene, inactive until it is built.
        Root = new GameObject("UIRoot");
        // Root stays inactive while its children are wired, so GamePlay_Panel's Awake (which sets
        // mainUI) and Start (which loads or creates the save) only run once every field is set.
        Root.SetActive(false);
        Transform root = Root.transform;
        Root.AddComponent<GameAntiCheatManager>();
        var uiRootManager = Root.AddComponent<UIRootManager>();
        var actionManager = Root.AddComponent<NextYear_ActionManager>();

        var gamePlay = Make<GamePlay_Panel>(root, "GamePlay_Panel");
        gamePlay.label_moneyTotal = Label(gamePlay.transform, "Money_Label");
        gamePlay.label_shengWang = Label(gamePlay.transform, "ShengWang_Label");
        gamePlay.label_level = Label(gamePlay.transform, "Level_Label");
        Button(gamePlay.transform, "Building_Button");
        Button(gamePlay.transform, "Department_Button");
        Button(gamePlay.transform, "NextMonth_Button");
        Button(gamePlay.transform, "Restart_Button");
        // ClickBtn_Restart instantiates this prefab under the object found by the name
        // "BuLuoEvents", made below.
        gamePlay.restartWarning = restartWarning;
        Label(gamePlay.transform, "Buluo_News_Label", "医院开业了。").gameObject.AddComponent<Buluo_News_Label>();
        UILabel zhanLueZhong = Label(gamePlay.transform, "NextYear_ZhanLueZhong");
        zhanLueZhong.gameObject.SetActive(false);
        zhanLueZhong.gameObject.AddComponent<NextYear_ZhanLueZhong>().info = zhanLueZhong;
        actionManager.zhanLueZhong = zhanLueZhong.gameObject;
        actionManager.shijian_prefab = shijian;
        actionManager.zongJie_prefab = zongJie;

        GameObject menu = Make(root, "GameMenu_Panel");
        Label(menu.transform, "Title_Label", "医院经营中心");

        var buildingPanel = Make<Building_Info_Panel>(root, "Building_Info_Panel");
        buildingPanel.scroll_prefab = building.gameObject;
        // InfoPanel creates the shared children and fills all three fields. Info_1_Sprite exists
        // only after this call, so the Find on the next line depends on this order.
        InfoPanel(buildingPanel.transform, out buildingPanel.questionPanel, out buildingPanel.scroll_prefab_parent, out buildingPanel.label_buluo_moneyTotal);
        Button(buildingPanel.transform.Find("Info_1_Sprite"), "Close_Button");

        var departmentPanel = Make<Department_Info_Panel>(root, "Department_Info_Panel");
        departmentPanel.scroll_prefab = department.gameObject;
        InfoPanel(departmentPanel.transform, out departmentPanel.questionPanel, out departmentPanel.scroll_prefab_parent, out departmentPanel.label_buluo_moneyTotal);

        GameObject zhaoPin = Make(root, "ZhaoPin_Panel"); // 招聘页的界面不在这份代码里
        Label(zhaoPin.transform, "Title_Label", "招聘");

        // The order in gamePlay.labels must stay facilities, departments, hiring, because
        // GamePlay_Panel opens labels[0] and labels[1] by index and RefreshUI uses the same
        // numbering.
        uiRootManager.labels = new GameObject[] { menu, buildingPanel.gameObject, departmentPanel.gameObject, zhaoPin };
        gamePlay.labels = new GameObject[] { buildingPanel.gameObject, departmentPanel.gameObject, zhaoPin };
        // Only the three pages are hidden; the menu, which is also in uiRootManager.labels, stays
        // visible.
        foreach (GameObject page in gamePlay.labels) {
            page.SetActive(false);
        }

        // This name must not change: GamePlay_Panel looks it up with GameObject.Find, and
        // RefreshUI looks under it for "Department_people_Info_Panel(Clone)".
        Transform buLuoEvents = Make(root, "BuLuoEvents").transform;
        var end = Make<NextYear_Action_JuQingEnd_Panel>(buLuoEvents, "NextYear_Action_JuQingEnd_Panel");
        end.label_info = Label(end.transform, "Info_Label");
        Button(end.transform, "OK_Button");
        end.gameObject.SetActive(false);

        // Activation runs Awake on the whole tree. The one-second frame after it runs Start, which
        // loads the save and wires the buttons.
        Root.SetActive(true);
        PlayerLoop.RunFrame(1f);
    }

    /// <summary>
    /// Clicks the button at path, as NGUI does; false where there is no active button there.
    /// </summary>
    public static bool Click(string path) {
        Transform target = Find(path);
        UIButton button = target == null ? null : target.GetComponent<UIButton>();
        // activeInHierarchy is false whenever any ancestor is hidden, so a button on a hidden page
        // counts as absent.
        if (button == null || !target.gameObject.activeInHierarchy) {
            return false;
        }
        // The onClick delegates run directly; nothing else about the click is simulated.
        EventDelegate.Execute(button.onClick);
        return true;
    }

    /// <summary>
    /// Calls a public static method of the game by "Class.Method", as the ad SDK does.
    /// </summary>
    public static bool Call(string name) {
        // The name must split into exactly two parts. "A" or "A.B.C" gives no type, so Call
        // returns false.
        string[] parts = name.Split('.');
        // Types are looked up by full name in GameDataManager's assembly, so only types outside a
        // namespace can be reached. For example, "GameDataManager.ReStart" resolves to
        // GameDataManager.
        Type type = parts.Length == 2 ? typeof(GameDataManager).Assembly.GetType(parts[0]) : null;
        // Only public static methods with no parameters match; an overload that takes arguments is
        // ignored.
        MethodInfo method = type == null ? null : type.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
        if (method == null) {
            return false;
        }
        try {
            method.Invoke(null, null);
        } catch (TargetInvocationException e) {
            // Reflection wraps the method's own exception. Rethrowing the inner one through
            // ExceptionDispatchInfo keeps its stack trace, so the caller sees the game's
            // exception, not TargetInvocationException.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        return true;
    }

    /// <summary>
    /// Stands in for the hiring page, which is not part of this code: every candidate joins the
    /// department that it applied to.
    /// </summary>
    public static int Hire() {
        // Each candidate's department is drawn from GameTextManager.departmentName by
        // GenerateZhaoPinList, so IndexOf finds its slot.
        List<ZhaoPin> candidates = GameDataManager.gameData.buluo_zhaoPinList;
        foreach (ZhaoPin people in candidates) {
            GameDataManager.Get_department_peopleList(Array.IndexOf(GameTextManager.departmentName, people.department)).Add(people);
        }
        // The list is replaced, not cleared, so candidates still holds everyone hired and its
        // Count is the number returned.
        GameDataManager.gameData.buluo_zhaoPinList = new List<ZhaoPin>();
        return candidates.Count;
    }

    /// <summary>
    /// Walks the path one part at a time from Root, through active and inactive children alike.
    /// Returns null at the first part with no match. Root must exist.
    /// </summary>
    public static Transform Find(string path) {
        Transform current = Root.transform;
        foreach (string part in path.Split('/')) {
            string name = part;
            int index = 0;
            int bracket = part.LastIndexOf('[');
            // For "OK_Button[1]", bracket is 9, the digits are "1", the name becomes "OK_Button"
            // and index is 1. A part starting with "[" or with no number inside is matched whole,
            // and a failed TryParse leaves index at 0.
            if (bracket > 0 && part.EndsWith("]") && int.TryParse(part.Substring(bracket + 1, part.Length - bracket - 2), out index)) {
                name = part.Substring(0, bracket);
            }
            Transform next = null;
            for (int i = 0; i < current.childCount && next == null; i++) {
                // index counts down only on name matches, so the k-th same-named sibling (0-based)
                // is taken. With index 1, the first OK_Button takes it to 0 and the second
                // matches.
                if (current.GetChild(i).gameObject.name == name && index-- == 0) {
                    next = current.GetChild(i);
                }
            }
            if (next == null) {
                return null;
            }
            current = next;
        }
        return current;
    }

    /// <summary>
    /// The path of each active object under the root that holds a T.
    /// </summary>
    public static List<KeyValuePair<string, T>> Active<T>() where T : Component {
        var found = new List<KeyValuePair<string, T>>();
        // Root's own active state is not checked; the walk starts at its children with an empty
        // prefix.
        Walk(Root.transform, "", found);
        return found;
    }

    /// <summary>
    /// Stops at inactive children, so no object under a hidden one is listed; what remains is what
    /// is active in the hierarchy below Root.
    /// </summary>
    static void Walk<T>(Transform parent, string path, List<KeyValuePair<string, T>> found) where T : Component {
        var seen = new Dictionary<string, int>();
        for (int i = 0; i < parent.childCount; i++) {
            GameObject child = parent.GetChild(i).gameObject;
            int count;
            seen.TryGetValue(child.name, out count);
            // The sibling count rises before the activeSelf check, so hidden siblings still take a
            // number, exactly as in Find. Three OK_Button children give "OK_Button",
            // "OK_Button[1]" and "OK_Button[2]" even if the first is hidden.
            seen[child.name] = count + 1;
            if (!child.activeSelf) {
                continue;
            }
            string childPath = path + child.name + (count > 0 ? "[" + count + "]" : "");
            // GetComponent returns at most one T, so each object appears at most once.
            T component = child.GetComponent<T>();
            if (component != null) {
                found.Add(new KeyValuePair<string, T>(childPath, component));
            }
            Walk(child.transform, childPath + "/", found);
        }
    }

    /// <summary>
    /// A prefab object has no parent, so it lies outside Root and is never reached by Find or
    /// Active.
    /// </summary>
    static GameObject Prefab(string name) {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// Children keep their creation order, which fixes the "[k]" numbers Find and Walk use. A new
    /// child is active itself but inactive in the hierarchy while any ancestor is hidden.
    /// </summary>
    static GameObject Make(Transform parent, string name) {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject;
    }

    static T Make<T>(Transform parent, string name) where T : Component {
        return Make(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// Empty text is the default, and Program's Print skips empty labels, so a label only appears
    /// once the game writes to it.
    /// </summary>
    static UILabel Label(Transform parent, string name, string text = "") {
        UILabel label = Make<UILabel>(parent, name);
        label.text = text;
        return label;
    }

    static UIButton Button(Transform parent, string name) {
        return Make<UIButton>(parent, name);
    }

    /// <summary>
    /// What the facility and department lists share: Info_1_Sprite with its help button, the help
    /// panel, the money label and the scroll view.
    /// </summary>
    static void InfoPanel(Transform panel, out GameObject questionPanel, out GameObject scrollParent, out UILabel money) {
        // The buttons and labels here are the children that the facility and department pages look
        // up by name.
        Transform sprite = Make(panel, "Info_1_Sprite").transform;
        Button(sprite, "Question_Button");
        money = Label(panel, "Money_Label");
        scrollParent = Make(panel, "Scroll_View");
        questionPanel = Make<Question_Panel>(panel, "Question_Panel").gameObject;
        Label(questionPanel.transform, "Info_Label", "升级设施可以增加病患，升级科室可以提高诊费。");
        Button(questionPanel.transform, "OK_Button");
        // The help panel is hidden only after its label and button exist, so they are already in
        // place when it is first shown.
        questionPanel.SetActive(false);
    }
}

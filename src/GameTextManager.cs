/// <summary>
/// Fixed tables of the game. Tables of one kind have one entry per item, in the same order.
/// </summary>
public static class GameTextManager {

    //医院等级，升级条件按当前等级-1取值
    public static string[] departmentLevelName = { "一级丙等", "一级乙等", "一级甲等", "二级丙等", "二级乙等", "二级甲等", "三级丙等", "三级乙等", "三级甲等" };
    /// <summary>
    /// Indexed by the current level minus one: at level 1 the rise needs 20000 money and 20
    /// reputation, so with 14500 money and 10 reputation the summary shows 5500 and 10 still
    /// missing.
    /// </summary>
    public static int[] departmentLevelNeed_money = { 20000, 50000, 100000, 200000, 400000, 800000, 1500000, 3000000, 5000000 };
    public static int[] departmentLevelNeed_shengwang = { 20, 80, 200, 500, 1200, 3000, 7000, 15000, 30000 };

    //科室，每个等级解锁两个
    public static string[] departmentName = { "内科", "外科", "儿科", "妇产科", "骨科", "眼科", "耳鼻喉科", "口腔科", "皮肤科", "中医科", "心内科", "神经内科", "呼吸科", "消化科", "泌尿外科", "肿瘤科", "康复科", "精神科" };
    /// <summary>
    /// Department i unlocks at hospital level i / 2 + 1, so reaching level 2 opens departments 2
    /// and 3 while department 4 waits for level 3.
    /// </summary>
    public static int[] departmentNeedLevel = { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9 };
    public static int[] departmentPrice = { 1000, 1200, 2000, 2400, 4000, 4800, 8000, 9600, 15000, 18000, 30000, 36000, 60000, 72000, 120000, 144000, 240000, 288000 };
    /// <summary>
    /// Each upgrade adds this to the department's price and departmentEarnPer_increaseAmount to its
    /// fee, so 内科 goes from a price of 1000 to 1200 and from a fee of 20 to 22.
    /// </summary>
    public static int[] departmentEarnPer_increasePrice = { 200, 240, 400, 480, 800, 960, 1600, 1920, 3000, 3600, 6000, 7200, 12000, 14400, 24000, 28800, 48000, 57600 };
    public static int[] departmentEarnPer = { 20, 22, 30, 32, 45, 48, 65, 70, 90, 95, 120, 130, 160, 170, 210, 220, 270, 280 }; //每个病患的诊费
    public static int[] departmentEarnPer_increaseAmount = { 2, 2, 3, 3, 4, 4, 6, 6, 8, 8, 10, 10, 14, 14, 18, 18, 24, 24 };

    //设施，解锁等级从1开始
    public static string[] deviceName = { "挂号大厅", "门诊楼", "急诊中心", "住院部", "检验中心", "影像中心", "手术中心", "重症监护室", "科研中心" };
    public static int[] deviceNeedLevel = { 1, 1, 2, 3, 4, 5, 6, 7, 8 };
    public static int[] devicePrice = { 2000, 3000, 6000, 12000, 25000, 50000, 100000, 200000, 400000 };
    public static int[] deviceEarnPer_increasePrice = { 500, 800, 1500, 3000, 6000, 12000, 25000, 50000, 100000 };
    /// <summary>
    /// A month of 30 days turns daily patients into monthly ones; the two facilities open at level
    /// 1 give (10 + 15) * 30 = 750.
    /// </summary>
    public static int[] deviceEarnPer = { 10, 15, 30, 60, 120, 240, 480, 900, 1600 }; //日均病患
    public static int[] deviceEarnPer_increaseAmount = { 2, 3, 6, 12, 24, 48, 96, 180, 320 };
    /// <summary>
    /// Paid each day for every unlocked facility: at level 1 that is (20 + 30) * 30 = 1500 a month.
    /// </summary>
    public static int[] deviceCostPer = { 20, 30, 80, 150, 300, 600, 1200, 2500, 5000 }; //日均开支

    //技能：[0]声望损失加倍 [1]金钱损失加倍 [2]无效果 [3]声望收益加倍 [4]金钱收益加倍 [5]收益加倍、损失抵消
    public static string[] skillName = { "暴躁", "粗心", "平庸", "仁心", "妙手", "神医" };

    //NGUI颜色标签，[0]为白色
    public static string[] abilityColor = { "[ffffff]", "[00ff00]", "[00a0ff]", "[c040ff]", "[ff8000]" };

    public static string[] zhaoPinName = { "张伟", "王芳", "李娜", "刘洋", "陈静", "杨勇", "赵敏", "黄磊", "周婷", "吴刚" };

    //月末看广告的奖励：金钱，声望
    public static int[] gameAds_monthEnd = { 5000, 20 };
}

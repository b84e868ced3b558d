/*
 * Rolls one random monthly event each time the panel is enabled, applies its money or reputation
 * change through GameDataManager and writes the event text into label_info. Amounts scale with
 * buluo_level, and the skill of a randomly picked department leader can double a gain, cancel a
 * loss or double a loss. The base change of a money event is stored in the static incomeThisMonth,
 * which outlives the panel. Any of the three buttons then opens the story-end panel when total
 * money is at or below zero, or otherwise resumes the month plan, and in both cases destroys the
 * panel's parent container.
 */
using UnityEngine;

public class NextYear_Action_Shijian_Panel : MonoBehaviour
{
    private int mode;

    public UIButton btn_1;
    public UILabel label_1;
    public UIButton btn_2;
    public UILabel label_2;
    public UIButton btn_3;
    public UILabel label_3;
    public UILabel label_info;
    /// <summary>
    /// Static, so it is shared by every instance and survives the panel's destruction. SetUI writes
    /// it only for money events, so after a reputation event it keeps its earlier value.
    /// </summary>
    public static int incomeThisMonth = 0;

    /// <summary>
    /// Awake runs before the first OnEnable rolls an event, so the panel starts its month at 0.
    /// </summary>
    void Awake()
    {
        incomeThisMonth = 0;
    }

    /// <summary>
    /// Finds the three buttons by child name, which replaces any references assigned in the
    /// inspector. The handlers are registered through NGUI EventDelegate by method name, so
    /// renaming a ClickBtn method without changing its string breaks that button's binding.
    /// </summary>
    void Start()
    {
        btn_1 = transform.Find("Btn_1_Button").GetComponent<UIButton>();
        var item = new EventDelegate(this, "ClickBtn_1");
        btn_1.onClick.Add(item);

        btn_2 = transform.Find("Btn_2_Button").GetComponent<UIButton>();
        item = new EventDelegate(this, "ClickBtn_2");
        btn_2.onClick.Add(item);

        btn_3 = transform.Find("Btn_3_Button").GetComponent<UIButton>();
        item = new EventDelegate(this, "ClickBtn_3");
        btn_3.onClick.Add(item);
    }

    /// <summary>
    /// Each enable rolls and applies a new event, so enabling the same instance twice changes the
    /// totals twice. On the first activation OnEnable runs before Start, so the event is applied
    /// before the buttons are wired.
    /// </summary>
    void OnEnable()
    {
        SetUI();
    }

    private void SetUI()
    {
        // Money grows with the cube of the level and reputation with its fourth power. The int
        // Random.Range excludes its upper bound, so for LV = 2 money falls in 80..3999 and
        // reputation in 16..79. For LV = 0 both bounds are 0 and Range returns 0. The products are
        // plain int arithmetic and stay within int range only while LV is at most 143.
        int LV = GameDataManager.gameData.buluo_level;
        int money = Random.Range(LV * LV * LV * 10, LV * LV * LV * 500);
        int shengwang = Random.Range(LV * LV * LV * LV, LV * LV * LV * LV * 5);

        // Picks a department index in 0..2*LV-1. For LV = 3, Range(1, 7) gives 1..6, and
        // subtracting 1 gives 0..5. For LV = 0, Range(1, 1) returns 1, which gives 0. The clamp
        // below keeps the index from going negative.
        int departmentI = Random.Range(1, (LV * 2 + 1)) - 1;
        if (departmentI < 0)
        {
            departmentI = 0;
        }
        // The skill step below reads leader.skill without testing leader itself, so
        // GetDepartmentLeader must return an object for every index this roll can produce.
        ZhaoPin leader = GameDataManager.GetDepartmentLeader(departmentI);

        // Yields 0..49. Values 8, 9, 11 and 39 match no branch: nothing is applied, shuxing stays
        // 0, incomeThisMonth keeps its value and label_info keeps its previous text.
        int shijian = Random.Range(0, 50);
        // Event kind used by the skill step and the income step: 1 is a reputation gain, 2 a
        // reputation loss, 3 a money gain, 4 a money loss, and 0 means no event.
        int shuxing = 0;

        // Colour tag placed before the amount inside the NGUI label text. The appended skill lines
        // switch back to white with [ffffff].
        string amountColor = GameTextManager.abilityColor[1];
        // Each branch changes reputation or money by the rolled amount, writes the event text and
        // tags shuxing. The amount shown is the base roll, before any skill effect.
        if (shijian == 0)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "在城市的医院卫生评级中，我院脱颖而出，荣获最洁厕所奖，提高了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 1)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "在城市的医院选美大赛中，我院的护士如花脱颖而出，荣获最美黑丝奖，提高了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 2)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "在我院连续吃了三副耗子尾汁之后，患者的谢顶获得了治愈。我院提高了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 3)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "瓜子哥常年嗑瓜子，舌头上犯了痔疮。在吃了我院独家秘方，耗子尾汁之后，获得了治愈。我院提高了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 4)
        {
            // Loss branches subtract the same rolled amount that gain branches add, so a roll of
            // 40 lowers reputation by 40.
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "我院从蒙古学成归来的老医生，选用长白山的野人参做药引子，分兵七路找到你，治一个死一个。我院降低了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 5)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "大力哥从我院购买的大力药水，服用后效果不佳。我院降低了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 6)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "发生什么事了？目前市面上无法抓到足够的耗子来做尾汁，造成患者们的怨声载道。我院降低了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 7)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "发生什么事了？一看，哦，原来是200多斤的英国大力士的肩周炎，被我院的老中医成功治愈。我院提高了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 10)
        {
            // Branches 10 to 31 change money instead of reputation and show the amount with a $
            // prefix.
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "在城市的医院医术大赛中，我院发明的皮搋子治疗痔疮的方法，荣获最佳通道奖，获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 12)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "光头吴克来到我院做植发手术，由葛医生亲自操刀，获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 13)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "使用熊氏老方来治疗风湿骨病，钱就像是大风刮来的，获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 14)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "使用熊氏老方来治疗风湿骨病，如果不加价，那还是人吗？获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 15)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "肩周炎，老寒腿，小风一吹腚就疼，快来使用熊氏老方来治疗。获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 16)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "脑血栓，心脏病，心肌梗，使用蒙药心脑方，当天下地。获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 17)
        {
            // A money loss is subtracted here, before the button handlers check total money. A
            // large enough loss therefore leads to the story-end panel when the player clicks.
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            label_info.text = "脑血栓，心脏病，心肌梗，使用蒙药心脑方，当天下地狱。损失了" + amountColor + "$" + money + "金钱。";
            shuxing = 4;
        }
        else if (shijian == 18)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "动作电影巨星成X来我院做植发手术，做完手术后头发，duang duang duang。获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 19)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            label_info.text = "动作电影巨星成X来我院做植发手术，但是忘记了加特效。损失了" + amountColor + "$" + money + "金钱。";
            shuxing = 4;
        }
        else if (shijian == 20)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            label_info.text = "著名歌手波澜哥来我院看病，不幸遇见了韩医生治疗。请离开这个舞台，韩医生如是说。损失了" + amountColor + "$" + money + "金钱。";
            shuxing = 4;
        }
        else if (shijian == 21)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "著名歌手面筋哥来我院看病，我院接待的护士曾经是网吧红人，可带劲啦。获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 22)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            label_info.text = "几个病人来闹，碰巧护士如花上厕所不在场，几个病人砸坏了医院的大门，逃之夭夭。损失了" + amountColor + "$" + money + "金钱。";
            shuxing = 4;
        }
        else if (shijian == 23)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "几个病人来闹，碰巧护士如花在场，上来就是一个左正蹬，一个右鞭腿，一个左刺拳。看来是，有被而来。后来，这几个病人交纳了保释金后被获准离开获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 24)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            label_info.text = "发生什么事了？隔壁的二仙桥医院不讲武德，压低药品价格，导致患者的流失。损失了" + amountColor + "$" + money + "金钱。";
            shuxing = 4;
        }
        else if (shijian == 25)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "发生什么事了？我院著名医生马X国医生，采用连五鞭法成功治愈了五个200斤的英国大力士。获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 26)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "我院通过提高停车场的停车费用，成功获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 27)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "我院采用手机APP预约的方法，大大提高了看病的效率，成功获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 28)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "我院和疯狂医科大学梦幻联动，成功研制了神药金坷垃，亩产一千八。成功获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 29)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            label_info.text = "两个体重80公斤的年轻人不讲武德，来我院医闹，来，骗，来，偷袭，我院著名医生马X国。这好吗？这不好。我院损失了" + amountColor + "$" + money + "金钱。";
            shuxing = 4;
        }
        else if (shijian == 30)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            label_info.text = "发生什么事了？隔壁的二仙桥医院不讲武德，从我院挖走了多名患者。医学，要以和为贵，不要搞窝里斗。我院损失了" + amountColor + "$" + money + "金钱。";
            shuxing = 4;
        }
        else if (shijian == 31)
        {
            GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            label_info.text = "我院举办耗子尾汁的试吃大会，成功从隔壁的二仙桥医院挖来了多名患者。我院获得了" + amountColor + "$" + money + "金钱。";
            shuxing = 3;
        }
        else if (shijian == 32)
        {
            // Branches 32 to 49 change reputation again.
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "我院的医生，普遍对待患者认真温柔，获得了良好的风评。提高了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 33)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "我院的葛平医生和吴克医生，在治疗光头植发方面，有着极深的造诣，获得了百姓的认可。我院提高了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 34)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "我院的电梯数量不足，导致患者上下楼极为不便利。我院损失了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 35)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "我院的使用了共享轮椅和共享病床的措施，大大便利了患者的治疗体验。我院获得了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 36)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "有号贩子彻夜排队抢号，导致患者很难挂到专家号，导致我院风评变差。损失了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 37)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "我院的专家医生医术高超，并且温柔对待病人，德艺双馨。获得了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 38)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "我院的专家医生医术高超，并且温柔对待病人，德艺双馨。获得了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 40)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "清洁的洗手间，绿色的植物，明亮的窗户，提供了良好的就医环境。获得了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 41)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "清洁的洗手间，绿色的植物，美貌的护士，提供了良好的就医环境。我院获得了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 42)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "洗手间不足，导致某些患者开始在医院周围的花园里随地解决。我院损失了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 43)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "我院周围的交通每天都出现严重拥挤，患者寻找停车位平均要花两个小时以上，导致我院风评变差。损失了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 44)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "我院的手机APP挂号系统出现问题，导致患者无法即使挂上号，风评变差。损失了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 45)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "有患者抱怨我院住院部的膳食价格过于昂贵，菜多肉少，导致我院风评变差。损失了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }
        else if (shijian == 46)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "良好的管理，出色的医疗水平，使我院登上了报纸的头版。提升了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 47)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "在我院医生的精心治疗下，一个老年的患者奇迹般恢复了健康，患者家属送来了锦旗。我院提升了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 48)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            label_info.text = "国际的医疗组织的工作者，在对我院进行了实地考察后，赞不绝口。我院提升了" + amountColor + shengwang + "声望。";
            shuxing = 1;
        }
        else if (shijian == 49)
        {
            GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            label_info.text = "医院大楼内的长椅数量不足，导致很多患者需要站着等待叫号，多有抱怨。我院损失了" + amountColor + shengwang + "声望。";
            shuxing = 2;
        }

        // The skill colour is computed for every roll, including shuxing 0. A result equal to
        // abilityColor[0] is replaced by abilityColor[1].
        string skillColor = GameDataManager.GetSkillColor(leader.skill);
        if (skillColor == GameTextManager.abilityColor[0])
        {
            skillColor = GameTextManager.abilityColor[1];
        }
        // Gain events add the rolled amount a second time, doubling the change. Loss events either
        // add it back, cancelling the loss, or subtract it again, doubling the loss. For example,
        // a reputation loss of 30 nets 0 with skillName[5] and -60 with skillName[0].
        if (shuxing == 1)
        {
            // With skillName[5] or skillName[3], a reputation gain of 40 adds 80 in total.
            if (leader.skill != null && (leader.skill == GameTextManager.skillName[5] || leader.skill == GameTextManager.skillName[3]))
            {
                label_info.text = label_info.text + "\r\n\r\n" + "[ffffff]并且，我院的" + leader.department + "科室的" + leader.name + "医生发动" + skillColor + leader.skill + "[ffffff]技能，额外增加了双倍的声望。";
                GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            }
        }
        else if (shuxing == 2)
        {
            // These are two separate if statements, and both are tested against the same skill.
            if (leader.skill != null && leader.skill == GameTextManager.skillName[5])
            {
                label_info.text = label_info.text + "\r\n\r\n" + "[ffffff]还好我院的" + leader.department + "科室的" + leader.name + "医生发动" + skillColor + leader.skill + "[ffffff]技能，化解了这场危机。声望不降低。";
                GameDataManager.SetShengWang(GameDataManager.GetShengWang() + shengwang);
            }
            if (leader.skill != null && leader.skill == GameTextManager.skillName[0])
            {
                label_info.text = label_info.text + "\r\n\r\n" + "[ffffff]额，" + leader.department + "科室的" + leader.name + "医生的" + skillColor + leader.skill + "[ffffff]性格恶化了事件，导致声望双倍降低。";
                GameDataManager.SetShengWang(GameDataManager.GetShengWang() - shengwang);
            }
        }
        else if (shuxing == 3)
        {
            // With skillName[5] or skillName[4], a money gain is doubled. skillName[5] takes
            // effect in all four event kinds.
            if (leader.skill != null && (leader.skill == GameTextManager.skillName[5] || leader.skill == GameTextManager.skillName[4]))
            {
                label_info.text = label_info.text + "\r\n\r\n" + "[ffffff]并且，我院的" + leader.department + "科室的" + leader.name + "医生发动" + skillColor + leader.skill + "[ffffff]技能，额外增加了双倍的金钱。";
                GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            }
        }
        else if (shuxing == 4)
        {
            // skillName[5] refunds a money loss and skillName[1] doubles it, so a loss of 500 nets
            // either 0 or -1000.
            if (leader.skill != null && leader.skill == GameTextManager.skillName[5])
            {
                label_info.text = label_info.text + "\r\n\r\n" + "[ffffff]还好我院的" + leader.department + "科室的" + leader.name + "医生发动" + skillColor + leader.skill + "[ffffff]技能，化解了这场危机。金钱不降低。";
                GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() + money);
            }
            if (leader.skill != null && leader.skill == GameTextManager.skillName[1])
            {
                label_info.text = label_info.text + "\r\n\r\n" + "[ffffff]额，" + leader.department + "科室的" + leader.name + "医生的" + skillColor + leader.skill + "[ffffff]性格恶化了事件，导致金钱双倍降低。";
                GameDataManager.SetMoneyTotal(GameDataManager.GetMoneyTotal() - money);
            }
        }

        // Only the base roll is stored. A money gain of 500 that a skill doubles still records
        // 500, and a loss of 500 that a skill refunds still records -500. Reputation events and
        // unmatched rolls leave the value unchanged.
        if (shuxing == 3)
        {
            incomeThisMonth = money;
        }
        else if (shuxing == 4)
        {
            incomeThisMonth = -money;
        }

        // Refreshes the main UI after every total, including the skill effects, has been written.
        GameDataManager.mainUI.UpdateUI();
    }

    /// <summary>
    /// Runs after the event has been applied, so the check sees the total after the event. At 0 or
    /// below it opens the story-end panel with SetInfo(0) instead of continuing the month plan.
    /// GameObject.Find returns only active objects, so BuLuoEvents must be active, while
    /// Transform.Find also reaches the inactive end panel beneath it.
    /// </summary>
    private void ClickBtn_1()
    {
        if (GameDataManager.GetMoneyTotal() <= 0)
        {
            var gameObj = GameObject.Find("BuLuoEvents").transform.Find("NextYear_Action_JuQingEnd_Panel").gameObject;
            gameObj.SetActive(true);
            gameObj.GetComponent<NextYear_Action_JuQingEnd_Panel>().SetInfo(0);

            // Destroys the whole parent container, not just this panel. Destroy is deferred to the
            // end of the frame, so it runs after the calls above.
            Object.Destroy(transform.parent.gameObject);
        }
        else
        {
            GameDataManager.mainUI.UpdateUI();
            // The month plan resumes only on this branch; the story-end branch does not call
            // MonthPlanContinue.
            NextYear_ActionManager.GetInstance().MonthPlanContinue();
            Object.Destroy(transform.parent.gameObject);
        }
    }

    /// <summary>
    /// Behaves exactly like ClickBtn_1.
    /// </summary>
    private void ClickBtn_2()
    {
        if (GameDataManager.GetMoneyTotal() <= 0)
        {
            var gameObj = GameObject.Find("BuLuoEvents").transform.Find("NextYear_Action_JuQingEnd_Panel").gameObject;
            gameObj.SetActive(true);
            gameObj.GetComponent<NextYear_Action_JuQingEnd_Panel>().SetInfo(0);

            Object.Destroy(transform.parent.gameObject);
        }
        else
        {
            GameDataManager.mainUI.UpdateUI();
            NextYear_ActionManager.GetInstance().MonthPlanContinue();
            Object.Destroy(transform.parent.gameObject);
        }
    }

    /// <summary>
    /// Behaves exactly like ClickBtn_1.
    /// </summary>
    private void ClickBtn_3()
    {
        if (GameDataManager.GetMoneyTotal() <= 0)
        {
            var gameObj = GameObject.Find("BuLuoEvents").transform.Find("NextYear_Action_JuQingEnd_Panel").gameObject;
            gameObj.SetActive(true);
            gameObj.GetComponent<NextYear_Action_JuQingEnd_Panel>().SetInfo(0);

            Object.Destroy(transform.parent.gameObject);
        }
        else
        {
            GameDataManager.mainUI.UpdateUI();
            NextYear_ActionManager.GetInstance().MonthPlanContinue();
            Object.Destroy(transform.parent.gameObject);
        }
    }
}

/// <summary>
/// A doctor of a department, or a candidate on the hiring list.
/// </summary>
public class ZhaoPin {
    public string name;
    public int gender; //1 男，其他为女
    public string department; //科室名称
    public int salary;
    public string skill; //GameTextManager.skillName中的一项，null为没有技能
    public int ability; //1-10
}

/// <summary>
/// 角色配置（Role 表）
/// </summary>
public class PlayerPojo_bw : BasePojo_bw
{
    /// <summary>
    /// 角色动作（Cartoon 表ID）
    /// </summary>
    public int B_Actor { get; set; }

    /// <summary>
    /// Role 表的动作列 (同 B_Actor)
    /// </summary>
    public int Cartoon { set { B_Actor = value; } }

    /// <summary>
    /// 身体模型
    /// </summary>
    public string Model_Body { get; set; }

    /// <summary>
    /// 武器模型
    /// </summary>
    public string Model_Weapon { get; set; }

    /// <summary>
    /// 出场后是否不受移动范围限制(0受限)
    /// </summary>
    public int Model_Out { get; set; }

    /// <summary>
    /// 缩放
    /// </summary>
    public float B_Zoom { get; set; }

    /// <summary>
    /// 说话
    /// </summary>
    public string B_Talk { get; set; }

    /// <summary>
    /// AI检查间隔(秒)
    /// </summary>
    public float B_Check { get; set; }

    /// <summary>
    /// 类型(2为首领, 3为不参与全灭的物体)
    /// </summary>
    public int B_Type { get; set; }

    /// <summary>
    /// 体型 (0-3, 掉钱数字显示的高度)
    /// </summary>
    public int B_Att { get; set; }

    /// <summary>
    /// 攻击力 (怪物表 Basis_4; 主角为战斗属性的普通攻击)
    /// </summary>
    public int Basis_4 { get; set; }

    /// <summary>
    /// 生命 (怪物表 Basis_6)
    /// </summary>
    public int Basis_6 { get; set; }

    /// <summary>
    /// 普通攻击的攻击区域Id (角色表 R_Attack, 怪物表 B_Attack, 分号分隔)
    /// </summary>
    public string R_Attack { get; set; }

    public string B_Attack { get; set; }

    /// <summary>
    /// AI Id (MonstAI 表, 逗号分隔)
    /// </summary>
    public string B_AI { get; set; }

    /// <summary>
    /// 角色 Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// 名字
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 怪物表的名字列 (同 Name)
    /// </summary>
    public string B_Name { set { Name = value; } }

    /// <summary>
    /// 等级
    /// </summary>
    public int B_Level { get; set; }

    /// <summary>
    /// 声望 (Title 表)
    /// </summary>
    public int Prestige { get; set; }

    /// <summary>
    /// 竞技场排名
    /// </summary>
    public int RankNum { get; set; }

    /// <summary>
    /// VIP 等级
    /// </summary>
    public int VIPLevel { get; set; }

    /// <summary>
    /// 创建角色页: 职业名图片
    /// </summary>
    public string Create_NameTex { get; set; }

    /// <summary>
    /// 创建角色页: 职业立绘
    /// </summary>
    public string Create_Tex { get; set; }

    /// <summary>
    /// 创建角色页: 职业介绍
    /// </summary>
    public string Create_Text { get; set; }

    /// <summary>
    /// 创建角色页: 伤害星级
    /// </summary>
    public int Create_Hurt_Level { get; set; }

    /// <summary>
    /// 创建角色页: 防御星级
    /// </summary>
    public int Create_Defense_Level { get; set; }

    /// <summary>
    /// 创建角色页: 射程星级
    /// </summary>
    public int Create_Range_Level { get; set; }

    /// <summary>
    /// 创建角色页: 速度星级
    /// </summary>
    public int Create_Speed_Level { get; set; }

    /// <summary>
    /// 职业对应的角色配置Id(Role 表以职业为Id)
    /// </summary>
    public static int GetPlayerByOccupation(int profession)
    {
        return profession;
    }
}

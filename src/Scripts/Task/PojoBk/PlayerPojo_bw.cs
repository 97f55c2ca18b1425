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
    /// 身体模型
    /// </summary>
    public string Model_Body { get; set; }

    /// <summary>
    /// 武器模型
    /// </summary>
    public string Model_Weapon { get; set; }
}

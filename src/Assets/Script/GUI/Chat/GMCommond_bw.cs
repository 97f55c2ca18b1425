/// <summary>
/// GM命令: 调试控制台里以 "!" 开头的输入, 去掉 "!" 后发给服务器执行
/// </summary>
public static class GMCommond_bw
{
    public static void Execute(string command)
    {
        if (string.IsNullOrEmpty(command))
        {
            return;
        }
        GameSendMsg.TransmitGMCommand_bw(command);
    }
}

using UnityEngine;

//队伍中角色状态
public class EPVEMoreSeatStatus
{
    /// <summary>
    /// Seat states from the server are compared directly against these int values.
    /// </summary>
    public const int E_UNREADY = 0;	//未准备
    public const int E_READY = 1;	//准备
    public const int E_OPEN = 4;    //开放
    public const int E_CLOSE = 5;   //关闭
}

using UnityEngine;

//多人副本状态
public class EPVEMoreUIStatus
{
    /// <summary>
    /// Stored in PVEMoreMgr_bw._RoomStatus. OnClose acts only on DA_TING and ROOM.
    /// </summary>
    public const int E_DA_TING = 1; //大厅
    public const int E_CREATE = 2;  //创建房间
    public const int E_ROOM = 3;    //房间
    public const int E_START_GAME = 4; //开始游戏，加载场景
}
//房间状态
public class EPVERoomStatus
{
    public const int ROOM_STATE_OPEN = 1;	//开放中
    public const int ROOM_STATE_CLOSED = 2; //已关闭
    public const int ROOM_STATE_FULL = 3;	//已满员
    public const int ROOM_STATE_LOAD = 4;	//加载中
    public const int ROOM_STATE_FIGHT = 5;	//战斗中
    public const int ROOM_STATE_FIGHT_END = 6; //战斗结束
    public const int ROOM_STATE_AWARD = 7;     //分奖
}

/*
 * Keeps the pool of room entries in the hall list in step with the server. While the hall is
 * active, it requests the room list for PVEMoreMgr_bw's battle id on enable. It requests again
 * whenever 3000 ms of server time have passed since the last request. A refresh hides every pooled
 * entry, then reactivates and redisplays the entries named in the message, creating new ones from
 * the prefab for unknown room ids. Entries are reused rather than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

//大厅管理器 大厅列表（房间数管理类集）中有生成与赋值工作
public class RoomHallMgr : MonoBehaviour
{
    public UIGrid _RoomListGrid;    //房间信息队列物体
    public UIGrid _CopyListGrid;    //副本信息队列物体
    public GameObject _RoomPrefab; //房间信息预制物

    private PVEMoreMgr_bw _PveMore;            //多人副本管理器
    private RoomInfoMgr _RoomItem;          //当前房间信息管理器
    private List<RoomInfoMgr> _RoomList;    //房间管理器
    private long _CurrTime;                 //计时
    /// <summary>
    /// Example: a request sent at server time 10000 ms makes Update resend at 13000 ms or later.
    /// </summary>
    private long _MaxSendTime = 3000;       //最大出现时间
    //显示隐藏
    public bool Visible
    {
        get
        {
            return gameObject.active;
        }
        set
        {
            gameObject.SetActiveRecursively(value);
        }
    }
    //清空房间列表信息的 显示
    public void ClearRoomListInfo()
    {
        if (_RoomList != null)
        {
            foreach (RoomInfoMgr cRoomInfo in _RoomList)
            {
                cRoomInfo.gameObject.SetActiveRecursively(false);
            }
        }
    }
    //房间管理器列中是否有房间 信息，没有就添加
    public RoomInfoMgr GetRoomItemById(int roomId)
    {
        // The lookup is a linear scan that also matches hidden entries. A fresh entry reports room
        // id 0 until Display runs, so a search for id 0 can return it.
        if (_RoomList == null)
        {
            _RoomList = new List<RoomInfoMgr>();
        }
        if (_RoomList != null)
        {
            foreach (RoomInfoMgr rm in _RoomList)
            {
                if (rm.GetRoomId() == roomId)
                {
                    return rm;
                }
            }
        }

        if (_RoomPrefab != null)
        {
            // New entries are parented to the list grid and drag it. They join the pool before
            // Display has set their room id.
            GameObject gCReateRoom = NGUITools.AddChild(_RoomListGrid.gameObject, _RoomPrefab);
            RoomInfoMgr roomMgr = gCReateRoom.GetComponent<RoomInfoMgr>();
            UIDragObject uiDrag = gCReateRoom.GetComponent<UIDragObject>();
            uiDrag.target = _RoomListGrid.transform;

            _RoomList.Add(roomMgr);
            return roomMgr;
        }
        return null;
    }
    //有副本ID请求房间列表
    public void GetRoomListInfo()
    {
        // With no battle id, nothing is sent and _CurrTime is not updated, so Update retries this
        // every frame.
        if (_PveMore != null && _PveMore.BattleId > 0)
        {
			GameSendMsg.MutiplePveRoomList(_PveMore.BattleId);
            _CurrTime = Game.GainServerTimeInMills_bw();
        }
    }
    //根据房间管理列表 添加房间信息
    public RoomInfoMgr AddRoomInfo(StructPveBattleRoom room)
    {
        if (room != null)
        {
            //看下有没有对应的房间
            RoomInfoMgr roomItem = GetRoomItemById(room.room_id);
            // A reused entry may have been hidden by ClearRoomListInfo, so it is reactivated
            // before Display refills it.
            if (roomItem != null)
            {
                //active未激活状态
                if (roomItem.gameObject.active == false)
                {
                    roomItem.gameObject.SetActiveRecursively(true);
                }

                //有对应的房间就重新赋值
                roomItem.Display(room);

                return roomItem;
            }
        }
        return null;
    }
    //房间管理列表添加房间信息
    public void RefreshRoomListInfo(List<StructPveBattleRoom> roomList)
    {
        if (roomList != null)
        {
            foreach (StructPveBattleRoom room in roomList)
            {
                if (room != null)
                {
                    RoomInfoMgr addRoomItem = AddRoomInfo(room);
                    if (addRoomItem != null)
                    {
                        //当索引是0时
                        if (_RoomList.IndexOf(addRoomItem) == 0)
                        {
                            // _RoomItem tracks the first pooled entry whenever the message
                            // includes it.
                            _RoomItem = addRoomItem;
                        }
                    }
                }
            }
            if (_RoomListGrid != null)
            {
                //重置房间队列物体中子物体的位置
                _RoomListGrid.repositionNow = true;
            }
        }
    }
    //有多人副本主管理后，可实现内部信息生成与房间管理列表的子物体赋值
    public void InitData(PVEMoreMgr_bw MultiplePVE)
    {
        _PveMore = MultiplePVE;
        // _PveMore is assigned before Visible enables the hall, so the OnEnable request that may
        // follow can read BattleId.
        Visible = true;
    }

    //据当前时间动态更新时
    private void Update()
    {
        if (Game.GainServerTimeInMills_bw() - _CurrTime >= _MaxSendTime)
        {
            GetRoomListInfo();
        }
    }

    //激活/可用时
    private void OnEnable()
    {
        GetRoomListInfo();
    }	
}

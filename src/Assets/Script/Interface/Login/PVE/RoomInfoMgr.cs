/*
 * Shows one room in the hall list and turns a click into an enter request. Display stores the room
 * id, takes the copy name and level lock from PVEMoreMgr_bw.GetMGameScene, and fills the name,
 * owner, head-count and level labels. OnRoomEnter checks the local role's level and that the
 * screen is not already in a room before asking the server to join.
 */
using UnityEngine;
using socket_struct;

//多个房间信息管管理器
public class RoomInfoMgr : MonoBehaviour
{
    public UILabel _CopySceneName;  //场景名称
    public UILabel _RoleNum;        //角色数量
    public UILabel _CopyLevel;      //副本等级
    public UILabel _RoleName;       //角色名称

    private int _RoomId;                //房间ID
    private int _SceneLevel;            //场景等级
    private string _SceneName;          //场景名称
    private int _SceneId;               //场景ID
    /// <summary>
    /// Found in Awake by scene object name; Display and OnRoomEnter both use it.
    /// </summary>
    private PVEMoreMgr_bw _PveMoreMgr;     //多人副本发送房间ID

    //显示对应房间队列物件中子物体
    public void Display(StructPveBattleRoom room)
    {
        if (room != null)
        {
            _RoomId = room.room_id;
            if (room.copy_id <= 0 && _PveMoreMgr == null)
            {
                return;
            }
            //用副本ID查副本信息
            GameScenePojo gameScence = _PveMoreMgr.GetMGameScene(room.copy_id);
            // When no copy info is found, the previous scene id, name and level are kept, which
            // matters because pooled entries are reused for other rooms.
            if (gameScence != null)
            {
                //存副本ID、名称、等级
                _SceneId = room.copy_id;
                _SceneName = gameScence.CopyName;
                _SceneLevel = gameScence.LvLock;
            }
            _CopySceneName.text = _SceneName;

            //房间人数上限
            int mapSize = room.size;
            if (room.ownerName == null)
            {
                _RoleName.text = string.Empty;
            }
            else
            {
                _RoleName.text = room.ownerName;
            }
            int currSize = room.playerCount;
            //显示组队人数，满员时显示满员提示
            _RoleNum.text = currSize.ToString() + "/" + mapSize.ToString();
            // Example: 2 of 4 players shows "2/4"; 4 of 4 replaces it with the GC_Text_4019 text.
            if (currSize == mapSize)
            {
                _RoleNum.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_4019);
            }

            _CopyLevel.text = _SceneLevel.ToString();
            //主角人物等级小于副本等级染MAT
            if (Game.ClientRoleInfo.role_level < _SceneLevel)
            {
                // Red marks a copy whose level lock is above the local role's level.
                _CopyLevel.color = Color.red;
            }
        }
    }
    //房间ID进入房间
    private void OnRoomEnter()
    {
        if (Game.ClientRoleInfo.role_level < _SceneLevel)
        {
            Game.MonitorPromptCenter_bw(0, string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_2018), _SceneLevel), (int)TipsMgr_bw.E_TEXT_STYLE.TRUMPET);
            return;
        }
        // Blocks entering another room while the screen is already in the room state.
        if (_PveMoreMgr._RoomStatus == EPVEMoreUIStatus.E_ROOM)
        {
            Game.MonitorPromptCenter_bw(0, ExlDataMgr.GetText(GCGameText_bw.GC_Text_4044), (int)TipsMgr_bw.E_TEXT_STYLE.TRUMPET);
            return;
        }

        GameSendMsg.MutiplePveRoomEnter(_RoomId);
    }
    //获取房间管理器的房间ID
    public int GetRoomId()
    {
        return _RoomId;
    }
    //获取多人副本的房间ID
    public int GetSceneId()
    {
        return _SceneId;
    }
    //初始化
    void Awake()
    {
        // Requires an active object named PVEMore in the scene when this entry wakes.
        _PveMoreMgr = GameObject.Find("PVEMore").GetComponent<PVEMoreMgr_bw>();
    }
}

using System.Collections.Generic;

/// <summary>
/// 战役与副本进度 (Game.BattleSysMgr)
/// </summary>
public class BattleSystemManager
{
    // 副本 id -> 副本数据 (GameCopy 表, 用到时读取)
    private Dictionary<int, GameCopy_bw> _CopyList_Field = new Dictionary<int, GameCopy_bw>();

    // 已通关的副本 id
    private HashSet<int> _PassedCopyList_Field = new HashSet<int>();

    /// <summary>
    /// 副本数据: GameCopy 表没有这个副本时为 null
    /// </summary>
    public GameCopy_bw GetCopy_bw(int copyId)
    {
        GameCopy_bw copy;
        if (_CopyList_Field.TryGetValue(copyId, out copy))
        {
            return copy;
        }
        if (ExlDataMgr.GameCopy == null || ExlDataMgr.GameCopy.GetRowByIndex(copyId) == null)
        {
            return null;
        }
        copy = new GameCopy_bw();
        copy.Init(copyId);
        _CopyList_Field[copyId] = copy;
        return copy;
    }

    /// <summary>
    /// 挂在这个副本上的英雄副本 (通关它后开启), 没有时为 -1
    /// </summary>
    public int FindHeroCopy_bw(int copyId)
    {
        for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
        {
            GameCopy_bw copy = GetCopy_bw((int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, ExlField_GameCopy.CopyID));
            if (copy != null && copy.Difficulty == GameCopy_bw.CopyDifficulty.Hero && copy.ConnCopy == copyId)
            {
                return copy.ID;
            }
        }
        return -1;
    }

    /// <summary>
    /// 通往这个副本的路上第一个未通关的副本 (前置副本都已通关);
    /// 这个副本已通关或不存在时为 -1
    /// </summary>
    public int GetFirstOpenedCopy_bw(int copyId)
    {
        if (_PassedCopyList_Field.Contains(copyId))
        {
            return -1;
        }

        int cur = copyId;
        for (int i = 0; i <= ExlDataMgr.GameCopy.GetRowCount(); i++)
        {
            GameCopy_bw copy = GetCopy_bw(cur);
            if (copy == null)
            {
                return -1;
            }
            int pre = copy.PreCopy;
            if (pre <= 0 || _PassedCopyList_Field.Contains(pre))
            {
                return cur;
            }
            cur = pre;
        }
        return -1;
    }
}

/*
 * Tracks campaign and dungeon progress on top of the GameCopy table. GetCopy_bw builds and caches
 * one GameCopy_bw per id, and a private set records passed ids. The query methods scan every table
 * row to decide which copies and chapters are open, passed or only shown. CopyPassed_bw is the
 * only method here that adds to the passed set, and it also marks the copy for a star flash. The
 * lists are rebuilt on every call, so their cost grows with the table size.
 */
using System;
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

    // 引导要去的副本 (-1 没有) 与引导类型
    public int GuideCopy = -1;
    public CopyGuideType GuideType = CopyGuideType.None;

    // 刚刚通关需要闪亮星级的副本 (-1 没有)
    public int UpdateSceneStar = -1;

    // 章节 id -> 可领取的章节星级奖励数
    public Dictionary<int, int> BattleCopyAwardList = new Dictionary<int, int>();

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
        // Ids missing from the table are not cached, so every call for them checks the table
        // again.
        if (ExlDataMgr.GameCopy == null || ExlDataMgr.GameCopy.GetRowByIndex(copyId) == null)
        {
            return null;
        }
        // Later calls return this same object, so changes such as CopyStar persist across lookups.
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
            // The first matching hero copy in table order wins.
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
        // Walks back along PreCopy links, bounded by row count plus one so a cyclic chain ends
        // with -1. For example, with A passed, C's predecessor B and B's predecessor A, asking for
        // C returns B.
        for (int i = 0; i <= ExlDataMgr.GameCopy.GetRowCount(); i++)
        {
            GameCopy_bw copy = GetCopy_bw(cur);
            if (copy == null)
            {
                return -1;
            }
            int pre = copy.PreCopy;
            // A PreCopy of 0 or less means no predecessor, so this copy is the first unpassed one
            // on the path.
            if (pre <= 0 || _PassedCopyList_Field.Contains(pre))
            {
                return cur;
            }
            cur = pre;
        }
        return -1;
    }

    /// <summary>
    /// 副本是否已通关
    /// </summary>
    public bool IfCopyPassed_bw(int copyId)
    {
        return _PassedCopyList_Field.Contains(copyId);
    }

    /// <summary>
    /// 副本是否在任一章节中通关 (通关记录不分章节)
    /// </summary>
    public bool IfCopyPassedInAllBattle_bw(int copyId)
    {
        return IfCopyPassed_bw(copyId);
    }

    /// <summary>
    /// 这个简单副本的普通难度副本 (普通副本的 Father 为简单副本), 没有时为 -1
    /// </summary>
    public int FindNormalCopy_bw(int copyId)
    {
        return FindConnCopy_bw(copyId, GameCopy_bw.CopyDifficulty.Normal);
    }

    /// <summary>
    /// 这个普通副本的困难难度副本, 没有时为 -1
    /// </summary>
    public int FindDiffCopy_bw(int copyId)
    {
        return FindConnCopy_bw(copyId, GameCopy_bw.CopyDifficulty.Different);
    }

    // 挂在 copyId 上的指定难度副本
    private int FindConnCopy_bw(int copyId, GameCopy_bw.CopyDifficulty difficulty)
    {
        // -1 is the "none" result of the other finders, so a chained call such as
        // FindDiffCopy_bw(FindNormalCopy_bw(id)) stays -1.
        if (copyId == -1)
        {
            return -1;
        }
        foreach (GameCopy_bw copy in AllCopys_bw())
        {
            if (copy.Difficulty == difficulty && copy.ConnCopy == copyId)
            {
                return copy.ID;
            }
        }
        return -1;
    }

    // GameCopy 表的全部副本
    private List<GameCopy_bw> AllCopys_bw()
    {
        List<GameCopy_bw> list = new List<GameCopy_bw>();
        for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
        {
            // Each call builds a fresh list but reuses the cached copy objects.
            list.Add(GetCopy_bw((int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, ExlField_GameCopy.CopyID)));
        }
        return list;
    }

    // 未通关且可以进入: 简单与英雄副本要没有副本开启它或开启它的副本已通关, 英雄副本还要所挂副本已通关;
    // 普通与困难副本要所挂副本已通关
    private bool IfCopyOpened_bw(GameCopy_bw copy)
    {
        if (IfCopyPassed_bw(copy.ID))
        {
            return false;
        }
        // Every copy except easy ones needs its ConnCopy passed, so a normal copy stays closed
        // until the easy copy it hangs on is passed.
        if (copy.Difficulty != GameCopy_bw.CopyDifficulty.Easy && !IfCopyPassed_bw(copy.ConnCopy))
        {
            return false;
        }
        if (copy.Difficulty == GameCopy_bw.CopyDifficulty.Normal || copy.Difficulty == GameCopy_bw.CopyDifficulty.Different)
        {
            return true;
        }
        // Easy and hero copies are gated by the OpenCopys lists of other copies. One passed opener
        // opens the copy; if openers exist but none is passed, it stays closed; with no opener at
        // all, it is open.
        bool unlockedByOther = false;
        foreach (GameCopy_bw other in AllCopys_bw())
        {
            if (other.OpenCopys != null && Array.IndexOf(other.OpenCopys, copy.ID) >= 0)
            {
                if (IfCopyPassed_bw(other.ID))
                {
                    return true;
                }
                unlockedByOther = true;
            }
        }
        return !unlockedByOther;
    }

    /// <summary>
    /// 通关副本 (服务器): 记下通关与星级, 地图上闪亮这个副本的星级
    /// </summary>
    public void CopyPassed_bw(int copyId, int star)
    {
        GameCopy_bw copy = GetCopy_bw(copyId);
        if (copy == null)
        {
            return;
        }
        _PassedCopyList_Field.Add(copyId);
        // Only a higher star count replaces the stored one, so a replay with fewer stars keeps the
        // best.
        if (star > copy.CopyStar)
        {
            copy.CopyStar = star;
        }
        UpdateSceneStar = copyId;
    }

    /// <summary>
    /// 章节中已通关的副本
    /// </summary>
    public List<int> GetBattlePassCopyList_bw(int battleId)
    {
        List<int> list = new List<int>();
        foreach (GameCopy_bw copy in AllCopys_bw())
        {
            if (copy.BattleId == battleId && IfCopyPassed_bw(copy.ID))
            {
                list.Add(copy.ID);
            }
        }
        return list;
    }

    /// <summary>
    /// 章节中已开启 (可进入, 未通关) 的副本
    /// </summary>
    public List<int> GetBattleOpenCopyList_bw(int battleId)
    {
        List<int> list = new List<int>();
        foreach (GameCopy_bw copy in AllCopys_bw())
        {
            if (copy.BattleId == battleId && IfCopyOpened_bw(copy))
            {
                list.Add(copy.ID);
            }
        }
        return list;
    }

    /// <summary>
    /// 只显示、还不能进入的英雄副本: 所挂副本已通关, 开启它的副本未通关
    /// </summary>
    public List<int> GetBattleShowHeroCopyList()
    {
        List<int> list = new List<int>();
        foreach (GameCopy_bw copy in AllCopys_bw())
        {
            // With ConnCopy passed and the copy unpassed, a false IfCopyOpened_bw here means
            // openers exist but none is passed yet.
            if (copy.Difficulty == GameCopy_bw.CopyDifficulty.Hero && IfCopyPassed_bw(copy.ConnCopy)
                && !IfCopyPassed_bw(copy.ID) && !IfCopyOpened_bw(copy))
            {
                list.Add(copy.ID);
            }
        }
        return list;
    }

    /// <summary>
    /// 已开启的章节 (有通关或可进入的副本), 由小到大; 普通章节小于 100, 精英章节 100 起
    /// </summary>
    public List<int> OpenedBattleList
    {
        get
        {
            List<int> list = new List<int>();
            foreach (GameCopy_bw copy in AllCopys_bw())
            {
                // A chapter is listed once even if several of its copies qualify, and sorting
                // gives ascending ids whatever the table order.
                if (!list.Contains(copy.BattleId) && (IfCopyPassed_bw(copy.ID) || IfCopyOpened_bw(copy)))
                {
                    list.Add(copy.BattleId);
                }
            }
            list.Sort();
            return list;
        }
    }

    /// <summary>
    /// 章节是否已开启
    /// </summary>
    public bool IfBattleOpened_bw(int battleId)
    {
        // Rebuilds the whole chapter list on each call.
        return OpenedBattleList.Contains(battleId);
    }

    /// <summary>
    /// 最新开启的普通章节 (没有时为第一章)
    /// </summary>
    public int LastBattleId
    {
        get
        {
            int last = 1;
            foreach (int id in OpenedBattleList)
            {
                // The list is ascending, so the last id below 100 is the highest normal chapter;
                // [1, 2, 101] gives 2.
                if (id < 100)
                {
                    last = id;
                }
            }
            return last;
        }
    }

    /// <summary>
    /// 最新开启的精英章节 (没有时为第一个精英章节 100)
    /// </summary>
    public int LastEliteBattleId
    {
        get
        {
            int last = 100;
            foreach (int id in OpenedBattleList)
            {
                // For example, [1, 2] has no elite chapter, so the result stays 100.
                if (id >= 100)
                {
                    last = id;
                }
            }
            return last;
        }
    }
}

/*
 * Loads one copy's settings from the GameCopy table, keyed by its id, and exposes them as
 * read-only properties. Init must run before any property is read, since every field except
 * CopyStar and the PreCopy cache is filled there. Init reads the battle id, name, description,
 * boss texture, level lock, father copy, difficulty and the award item ids. It also parses the
 * comma-separated list of copies this one unlocks. PreCopy works the other way round: it scans the
 * other copies in the same battle to find the one that unlocks this copy.
 */
using System;
using UnityEngine;
    
public class GameCopy_bw
{

    private int[] _openCopyList;

    private string _copyDesc;

    //post battle review info
    private int[] _copyAwardItemList;
    private int _copyStar;

    /// <summary>
    /// A value of -1 means PreCopy has not been worked out yet; after the first lookup it holds a
    /// copy id, or 0 when no copy unlocks this one.
    /// </summary>
    private int _preCopy = -1;

    public enum CopyDifficulty
    {
        Easy = 1,
        Normal = 2,
        Different = 3,
        Hero = 4,
    }
    private int _battleId;

    private CopyDifficulty _copyDifficulty;//copy difficulty
    private int _connCopy;
    private int _lvLock;
    private string _bossPic;

    private string _name;
    private int _id;

    //解析出所有可以开启的副本
    private int[] ParseOpenCopy_bw(int copyId)
    {    
        // Stays null when the row has no UnLockCopy value, so OpenCopys can be null and callers
        // must check it, as PreCopy does.
        int[] openArr = null;
        object openCopy = ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.UnLockCopy);
        if (openCopy != null)
        {
            string warCopys = (string)openCopy;
            // Empty entries are dropped, so "3,4," gives [3,4]; a non-numeric entry makes
            // int.Parse throw.
            string[] txts = warCopys.Split(new char[] 
            {
                ','                                                                                                                                                                                                                                                                                                                                                     
            }, System.StringSplitOptions.RemoveEmptyEntries);
            
            openArr = new int[txts.Length];
            for (int j = 0; j < txts.Length; j++)
            {
                openArr[j] = int.Parse(txts[j]);
            }
        }
        return openArr;
    }    

    public void Init(int copyId)
    {
        _id = copyId;
        // Copies that share this battle id belong to the same battle, and PreCopy only searches
        // among them.
        _battleId = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.TownsType);

        _openCopyList = ParseOpenCopy_bw(copyId);

        _copyDesc = (string)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Text);

        _bossPic = (string)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Boss_Tex);

        _copyAwardItemList = new int[ExlField_GameCopy.MaxItemNum];

        _name = (string)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.CopyName);

        _lvLock = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.LvLock);
        _connCopy = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Father);

        // The field comes back as a boxed object, so it is unboxed to int before the cast to the
        // enum.
        _copyDifficulty = (CopyDifficulty)(int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Strength_1);

        // The slots follow the order of ExlField_GameCopy.Items, one award item id per slot.
        for (int i = 0; i < ExlField_GameCopy.MaxItemNum; i++)
        {
            _copyAwardItemList[i] = (int)ExlDataMgr.GameCopy.GetField(copyId, ExlField_GameCopy.Items[i]);
        }       
    }

    public int PreCopy
    {
        get
        {
            // The row scan runs only on the first read, because a miss stores 0 rather than
            // leaving -1.
            if (_preCopy == -1)
            {
                //cache pre copy as -1 is not cached yet
                for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
                {
                    int copyId = (int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, 0);
                    // Skips this copy's own row, and fetches every other copy through BattleSysMgr
                    // to read its unlock list.
                    if (copyId != _id)
                    {
                        GameCopy_bw copy = Game.BattleSysMgr.GetCopy_bw(copyId);
                        if (copy.BattleId == _battleId)
                        {
                            if (copy.OpenCopys != null)
                            {
                                foreach (int id in copy.OpenCopys)
                                {
                                    if (_id == id)
                                    {
                                        _preCopy = copy.ID;
                                        // This break only leaves the foreach; the check below is
                                        // what stops the row loop.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (_preCopy != -1) { break; }
                }

                //if the copy open copy list has no this copy, then _preCopy = 0;
                if (_preCopy == -1)
                    _preCopy = 0;
            }
            return _preCopy;
        }
    }

    public int[] CopyAwardItemList
    {
        get
        {
            return _copyAwardItemList;
        }
    }

    /// <summary>
    /// Holds the star count, which Init leaves untouched; it is the only value set after loading.
    /// </summary>
    public int CopyStar
    {
        get
        {
            return _copyStar;
        }
        set
        {
            _copyStar = value;
        }
    }

    public int[] OpenCopys
    {
        get { return _openCopyList; }
    }

    public string CopyDesc
    {
        get { return _copyDesc; }
    }

    public CopyDifficulty Difficulty
    {
        get { return _copyDifficulty; }
    }

    public int BattleId
    {
        get { return _battleId; }
    }

    public int LvLock
    {
        get { return _lvLock; }
    }

    public int ConnCopy
    {
        get { return _connCopy; }
    }

    public string BossPic
    {
        get { return _bossPic; }
    }

    public int ID
    {
        get { return _id; }
    }

    public string Name
    {
        get { return _name; }
    }
}

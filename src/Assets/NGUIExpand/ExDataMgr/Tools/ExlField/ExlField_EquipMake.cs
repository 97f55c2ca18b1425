/// <summary>
/// EquipMake 装备制作表: 每列的列号
/// </summary>
public class ExlField_EquipMake
{
    public static readonly int ID;
    public static readonly int EquipBefore;
    public static readonly int EquipAfter;

    // 材料ID列 EquIndex_1 ...
    public static readonly int[] EquIndex = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];
    // 材料数量列 EquCount_1 ...
    public static readonly int[] EquCount = new int[ExlField_EquipMakeConst.MAX_ITEM_COUNT];

    /// <summary>
    /// Runs once, on first use of the class, which happens when EquipMakeMgr_bw.Init reads
    /// EquipBefore, so the EquipMake table must be loaded by then. If the table is null, every
    /// index stays 0.
    /// </summary>
    static ExlField_EquipMake()
    {
        ExlData_bw exlData = ExlDataMgr.EquipMake;

        if (exlData != null)
        {
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("EquipBefore", out EquipBefore);
            exlData.GetFieldByName("EquipAfter", out EquipAfter);
            // Loops MAX_ITEM_COUNT times; i = 0 reads EquIndex_1 and EquCount_1, so the header
            // numbering starts at 1.
            for (int i = 0; i < ExlField_EquipMakeConst.MAX_ITEM_COUNT; i++)
            {
                exlData.GetFieldByName("EquIndex_" + (i + 1), out EquIndex[i]);
                exlData.GetFieldByName("EquCount_" + (i + 1), out EquCount[i]);
            }
        }
    }
}

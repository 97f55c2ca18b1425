/*
 * Checks the config tables ExlDataMgr loads. Each test's constructor points EngineHost at the
 * Resources copy beside the tests and reloads every table, so each test starts from the same data
 * even after another has swapped the folder. Tests read tables through ExlDataMgr's static
 * properties, find rows by their id column or by position, and resolve cells through the
 * ExlField_* column constants and helpers. One test copies the tree without Item.txt into a temp
 * folder and restores the real root in a finally block. Another scans the project's src sources
 * with a regex for literal text ids and checks that each one has a Text row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// data: the config tables ExlDataMgr loads from Resources/Data (ExlDataMgr, ExlData_bw, ExlField_*).
// Not parallel: one test points the loader at another Resources folder for a while.
[CollectionDefinition("data", DisableParallelization = true)]
public class DataCollection { }

[Collection("data")]
public class DataTests
{
    // the Resources folder the build copies beside the tests
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    /// <summary>
    /// xUnit builds a new DataTests for each test, so the root and the loaded tables are reset
    /// before every test runs.
    /// </summary>
    public DataTests()
    {
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
    }

    [Fact] // data-1
    public void InitLoadsEveryTable()
    {
        // GetProperties with no flags also returns public static properties, and GetValue(null)
        // reads them with no instance. The type check skips anything that is not a table, and
        // p.Name in the message names the table that failed.
        foreach (var p in typeof(ExlDataMgr).GetProperties())
        {
            if (p.PropertyType == typeof(ExlData_bw))
            {
                Assert.True(p.GetValue(null) != null, p.Name);
            }
        }
        // A row count proves the Waiting file was parsed into rows, not just that the table object
        // exists; the test data holds four rows.
        Assert.Equal(4, ExlDataMgr.Waiting.GetRowCount());
    }

    [Fact] // data-2
    public void GetTextReturnsTheTextRow()
    {
        Assert.Equal("网络连接已断开", ExlDataMgr.GetText(36));
        // The text row holds a format pattern, so string.Format with 5 fills its placeholder.
        Assert.Equal("5级", string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_1005), 5));
        // An id with no Text row gives null, not an empty string, and
        // EveryTextIdTheCodeNamesHasARow relies on that null to find missing ids.
        Assert.Null(ExlDataMgr.GetText(1));
        Assert.Equal("物攻", ExlDataMgr.GetPublicEffectString(1020));
    }

    [Fact] // data-3
    public void RowFoundByIdAndByNumber()
    {
        ExlData_bw attr = ExlDataMgr.AttrEff;
        // GetRowByNum counts positions from 0, while GetRowByIndex looks up the id column.
        // Position 1 holds the row whose id is 1020, and Same shows both calls return the one row
        // object.
        Assert.Same(attr.GetRowByNum(1), attr.GetRowByIndex(1020));
        // 1 is a valid position, but no row has id 1, so the id lookup returns null rather than
        // falling back to position.
        Assert.Null(attr.GetRowByIndex(1));
        // Position 2, column 0 is the id cell of the third row, giving 1030 after 1010 and 1020.
        Assert.Equal(1030, attr.GetFieldByRowAndNum(2, 0));
        Assert.Equal("生命", attr.GetField(1010, "Name"));
        // An unknown column name yields null rather than an exception.
        Assert.Null(attr.GetField(1010, "NoSuchColumn"));
    }

    [Fact]
    public void MissingTableStaysNullWithoutStoppingTheOthers()
    {
        // A GUID-named folder under the temp path keeps runs from colliding and is removed in the
        // finally block.
        string tmp = Path.Combine(Path.GetTempPath(), "data-missing-" + Guid.NewGuid().ToString("N"));
        foreach (string f in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
        {
            // Cutting Root's length off the full path leaves the relative part, which starts with
            // the separator, so appending it to tmp rebuilds the same tree: Root/Data/Item.txt
            // maps to tmp/Data/Item.txt.
            string copy = tmp + f.Substring(Root.Length);
            // The folder is created before the name check, so the tree stays complete even where
            // the only skipped file would have been.
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            if (Path.GetFileName(f) != "Item.txt")
            {
                File.Copy(f, copy);
            }
        }
        try
        {
            EngineHost.ResourcesRoot = tmp;
            ExlDataMgr.Instance.Init();
            // Item.txt is the only file left out, so only the Item table stays null while tables
            // from the other files still load.
            Assert.Null(ExlDataMgr.Item);
            Assert.NotNull(ExlDataMgr.GameEquip);
            Assert.NotNull(ExlDataMgr.GoldExchange);
        }
        finally
        {
            // Restoring and reloading before the delete brings the real tables back for later
            // tests even when an assertion above throws.
            EngineHost.ResourcesRoot = Root;
            ExlDataMgr.Instance.Init();
            Directory.Delete(tmp, true);
        }
    }

    [Fact] // data-4
    public void ExlFieldColumnResolvesToItsCell()
    {
        // Looks up the Waiting row by id 2. ExlField_Waiting.Text is column number 1, which
        // GetRowField then reads from that row.
        ExlRow_bw row = ExlDataMgr.Waiting.GetRowByIndex(2);
        Assert.Equal(1, ExlField_Waiting.Text);
        Assert.Equal("每天记得领取登录奖励", row.GetRowField(ExlField_Waiting.Text));
        // GetEffectType returns the cell as a string, so the expected value is "0" and not 0.
        Assert.Equal("0", ExlField_AttrEff.GetEffectType(1010));
        // Starting from 0, the next award number for 1101 in the test data is 3, and asking again
        // from 3 gives -1.
        Assert.Equal(3, ExlField_AssistantReward.GetNextAssistantAwardNum(1101, 0));
        Assert.Equal(-1, ExlField_AssistantReward.GetNextAssistantAwardNum(1101, 3));
    }

    [Fact] // data-5
    public void EquipMakeRecipeOfAnEquipment()
    {
        ExlRow_bw row;
        // The lookup goes by equipment id: 1001 finds the recipe row whose own ID is 5001 and
        // whose EquipAfter is 1002.
        Assert.True(ExlDataMgr.EquipDeCraftFinder.GetEquipMakeData_bw(1001, out row));
        Assert.Equal(5001, row.GetRowField(ExlField_EquipMake.ID));
        Assert.Equal(1002, row.GetRowField(ExlField_EquipMake.EquipAfter));
        // EquCount is an array of column numbers, so [0] reads the first count column.
        Assert.Equal(3, row.GetRowField(ExlField_EquipMake.EquCount[0]));
        // 5001 is a recipe ID, not an equipment id, so looking it up returns false.
        Assert.False(ExlDataMgr.EquipDeCraftFinder.GetEquipMakeData_bw(5001, out row));
    }

    [Fact] // data-2: each text id the code names, as a GCGameText_bw member or a number
    public void EveryTextIdTheCodeNamesHasARow()
    {
        string dir = AppContext.BaseDirectory;
        // Walks up from the output folder until it reaches the one holding Assembly-CSharp.csproj,
        // so src is found wherever below it the tests are built.
        while (!File.Exists(Path.Combine(dir, "Assembly-CSharp.csproj")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        // Every GCGameText_bw member counts as named by the code, so each enum value must have a
        // row too.
        List<int> ids = new List<int>((int[])Enum.GetValues(typeof(GCGameText_bw)));
        foreach (string f in Directory.GetFiles(Path.Combine(dir, "src"), "*.cs", SearchOption.AllDirectories))
        {
            // Captures the signed integer literal after GetText( or Text.GetRowByIndex(, with an
            // optional (GCGameText_bw)( cast in between. GetText(36) yields 36, and
            // Text.GetRowByIndex((GCGameText_bw)(105 yields 105. Calls that pass an enum member
            // name do not match here; the enum values added above cover them.
            foreach (Match m in Regex.Matches(File.ReadAllText(f), @"(?:GetText|Text\.GetRowByIndex)\s*\((?:\(GCGameText_bw\)\()?\s*(-?\d+)"))
            {
                ids.Add(int.Parse(m.Groups[1].Value));
            }
        }
        // Asserting that the filtered list is empty makes the failure message show exactly the
        // missing ids.
        Assert.Empty(ids.FindAll(id => ExlDataMgr.GetText(id) == null));
    }

    [Fact] // data-1: the tables a job reads have rows, each copy its scene
    public void EveryTableAJobReadsHasRowsAndEachCopyItsScene()
    {
        // read by no job, or only for ids that no table or code names
        string unread = " Assistant AttackAreas BaseAtt Cargo Dead DragonBall DragonBallReward Feature Gold GoldExchange GoldPower"
            + " Loading MonsterAIs MoveSpeed Movie MovieStart RewardBag RuneSuit SkBullets SkEmitters Sk_Buff SpecialEffects Stone Strong SuperDoor"
            + " SystemActivity SystemLimit Things ToSpeak Tower TownsDoor ";
        foreach (var p in typeof(ExlDataMgr).GetProperties())
        {
            // Both ends of unread carry a space and the name is wrapped in spaces before Contains,
            // so a name matches only as a whole entry and never as part of a longer listed name.
            if (p.PropertyType == typeof(ExlData_bw) && !unread.Contains(" " + p.Name + " "))
            {
                Assert.True(((ExlData_bw)p.GetValue(null)).GetRowCount() > 0, p.Name);
            }
        }
        for (int i = 0; i < ExlDataMgr.GameCopy.GetRowCount(); i++)
        {
            // CopyID is a column number, and the cell comes back as an object, hence the cast.
            int id = (int)ExlDataMgr.GameCopy.GetFieldByRowAndNum(i, ExlField_GameCopy.CopyID);
            List<MonsterData_bw> monsters, cross;
            // Each copy id is passed as both ids. The call must succeed and the monster list must
            // be non-empty, so every copy in GameCopy resolves to a scene with monsters.
            Assert.True(Game.GainMonsterListByCopyID_bw(id, id, out monsters, out cross, null), id.ToString());
            Assert.NotEmpty(monsters);
        }
    }
}

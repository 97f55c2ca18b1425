using System;
using System.IO;
using System.Collections.Generic;
using EasyMotion2D;
using socket_struct;
using UnityEngine;
using Xunit;
using static TestScene;

// battle: campaign progress from copy results (the map and copy window files wait for other areas' members), the money drop.
public class BattleTests : IDisposable
{
    public BattleTests()
    {
        NewGame();
        Game.ClientRoleInfo = new StructRoleInfo { role_level = 1 };
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }

    static GameObject MoneyDropPrefab()
    {
        return EngineHost.RegisterPrefab("Test/MoneyDrop", () =>
        {
            GameObject go = new GameObject("MoneyDrop");
            MoneyDropData_bw data = go.AddComponent<MoneyDropData_bw>();
            GameObject num = new GameObject("Num");
            num.transform.parent = go.transform;
            data._numRender = num.AddComponent<BitmapFontTextRenderer>();
            GameObject img = new GameObject("Img");
            img.transform.parent = go.transform;
            data._imgRender = img.AddComponent<BitmapFontTextRenderer>();
            return go;
        });
    }

    // GameCopy rows: chapter 1 easy 1101 -> 1102 (-> chapter 2 easy 2101), normal 1201 on 1101;
    // elite chapter 100: hero 10101 on 1101 -> hero 10102 on 1102
    [Fact] // battle: campaign progress BattleSysMgr keeps for the map (battle-1..8 files still out)
    public void PassedCopiesOpenTheNextCopiesChaptersAndHeroCopies()
    {
        BattleSystemManager sys = Game.BattleSysMgr;
        Assert.Equal(new List<int> { 1 }, sys.OpenedBattleList);
        Assert.Equal(new List<int> { 1101 }, sys.GetBattleOpenCopyList_bw(1));
        Assert.Equal(1201, sys.FindNormalCopy_bw(1101));
        Assert.Equal(-1, sys.FindDiffCopy_bw(1201));

        Push(S2C_ActionEnumEnum.S2C_COPY_OUT_RESP, new S2CStructCopyPassed { copy_id = 1101, star = 3 });
        Assert.True(sys.IfCopyPassed_bw(1101));
        Assert.Equal(3, sys.GetCopy_bw(1101).CopyStar);
        Assert.Equal(1101, sys.UpdateSceneStar);
        Assert.Equal(new List<int> { 1101 }, sys.GetBattlePassCopyList_bw(1));
        Assert.Equal(new List<int> { 1102, 1201 }, sys.GetBattleOpenCopyList_bw(1));
        Assert.Equal(new List<int> { 1, 100 }, sys.OpenedBattleList);
        Assert.Empty(sys.GetBattleShowHeroCopyList());

        Push(S2C_ActionEnumEnum.S2C_COPY_OUT_RESP, new S2CStructCopyPassed { copy_id = 1102, star = 2 });
        Assert.Equal(new List<int> { 1, 2, 100 }, sys.OpenedBattleList);
        Assert.Equal(2, sys.LastBattleId);
        Assert.Equal(100, sys.LastEliteBattleId);
        Assert.Equal(new List<int> { 10102 }, sys.GetBattleShowHeroCopyList());
        Assert.True(Game.QuestMgr.GetQuest(1002).TestQuestCanFinish_bw());
    }

    [Fact] // battle: chapter chest state BattleUI reads (battle-4 file still out)
    public void ChapterRewardNoticeAndTakingItSetTheChestState()
    {
        List<StructChapterReward> given = null;
        Game.GetCopyAwardDelegate onAward = r => given = r;
        Game.Instance.GetCopyAwardEvt += onAward;

        Push(S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_NOTIFY_RESP, new StructInt { value = 1 });
        Assert.Equal(1, Game.BattleSysMgr.BattleCopyAwardList[1]);
        S2CStructChapterReward taken = new S2CStructChapterReward { chapterId = 1, hasReward = 0 };
        taken.chapterReward.Add(new StructChapterReward());
        Push(S2C_ActionEnumEnum.S2C_CHAPTER_REWARD_RESP, taken);

        Game.Instance.GetCopyAwardEvt -= onAward;
        Assert.Equal(0, Game.BattleSysMgr.BattleCopyAwardList[1]);
        Assert.Single(given);
    }

    [Fact] // battle-19: money drop
    public void MoneyRisesOverTheActorFadesAndIsReused()
    {
        MoneyDrop_bw drop = new GameObject("MoneyDropMgr").AddComponent<MoneyDrop_bw>();
        drop._moneyDropPrefab = MoneyDropPrefab();
        GameObject body = new GameObject("Player");
        body.transform.position = new Vector3(500, 100, 0);
        ActorObjectPojo_bw actor = new ActorObjectPojo_bw(body, 1);
        actor._moveMgr.PlayerPojo = new PlayerPojo_bw { B_Att = 2 };

        drop.MoneyDropPlay_bw(1250, actor, Color.yellow, Color.red);
        MoneyDropData_bw shown = (MoneyDropData_bw)UnityEngine.Object.FindObjectOfType(typeof(MoneyDropData_bw));
        Assert.Equal("1250", shown._numRender.text);
        Assert.Equal(new Vector3(280, 310, 0), shown.transform.position);
        EngineHost.Run(30);
        Assert.True(shown.transform.position.y > 325);
        Assert.True(shown._numRender.color.a < 0.6f);
        EngineHost.Run(40);
        Assert.False(shown.gameObject.activeSelf);
        Assert.False(shown._numRender.visible);

        drop.MoneyDropPlay_bw(7, actor, Color.yellow, Color.red);
        Assert.True(shown.gameObject.activeSelf);
        Assert.Equal("7", shown._numRender.text);
    }
}

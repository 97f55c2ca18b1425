using System;
using System.IO;
using EasyMotion2D;
using UnityEngine;
using Xunit;

// battle: the battle HUD's money drop (the campaign map and copy window files wait for other areas' members).
public class BattleTests : IDisposable
{
    static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

    public BattleTests()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = Root;
        ExlDataMgr.Instance.Init();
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

using System;
using UnityEngine;
using socket_struct;

/// <summary>
/// Shows the garden's nine lands. It tracks each land's cooldown locally and sends unlock, upgrade,
/// plant, harvest and seed-buy requests. Server events then update the land state.
/// </summary>
public class GardenUI : MonoBehaviour
{
    public GameObject garden_leixing;
    public GameObject garden_zhongzhi;
    public GameObject PrefabgardenParent;               //预设体实例化父节点
    public GameObject PrefabZhongzhiParent1;            //预设体实例化父节点
    public UILabel TaiYangLabel;                        //太阳数量label

    /// <summary>
    /// Today's purchase count, refreshed from the day counter on each buy attempt.
    /// </summary>
    private int Garden_BuySeed = new int();             //今日已购买太阳种子次数
    /// <summary>
    /// CDTime0 to CDTime8 follow grand_tudi indices 0 to 8. Each is 0 while that land's cooldown
    /// runs and -1 otherwise, and is set only by CreatCDTime and Update.
    /// </summary>
    private int CDTime0 = -1;                    //倒计时                                            
    private int CDTime1 = -1;                    //倒计时                                            
    private int CDTime2 = -1;                    //倒计时                                            
    private int CDTime3 = -1;                    //倒计时                                            
    private int CDTime4 = -1;                    //倒计时                                           
    private int CDTime5 = -1;                    //倒计时                                            
    private int CDTime6 = -1;                    //倒计时                                            
    private int CDTime7 = -1;                    //倒计时                                            
    private int CDTime8 = -1;                    //倒计时

    public GameObject D_ZhuEffect;                      //收获种子时特效
    private GameObject DangQianTD;                      //当前点击的土地
    private GameObject effect;                          //收获种子时产生的特效

    private GameObject ClickPlant;                      //点击种子后的土地
    public UIImageButton GouMai;                        //购买太阳种子按钮
    public UIImageButton shengji_bt;                      //升级土地按钮

    public int FlowerSeed = new int();                  //太阳种子的数量

    /// <summary>
    /// At least nine lands are needed, because indices 0 to 8 are addressed directly and Tudi_id is
    /// used as the array index.
    /// </summary>
    public Gardentudi[] grand_tudi;                     //土地

    /// <summary>
    /// This is the next grand_tudi slot to fill while walking the server list in CreatGardenTuDi.
    /// </summary>
    private int index;                                  //计算改变类型的土地的下标

    /// <summary>
    /// This is 0 until the first locked land has been marked as the next to unlock.
    /// </summary>
    private int HuangId;

    // 计算cd时间用的变量
    double ii0;
    double ii1;
    double ii2;
    double ii3;
    double ii4;
    double ii5;
    double ii6;
    double ii7;
    double ii8;

    // 计算信用点用的变量
    int CDMoney0;
    int CDMoney1;
    int CDMoney2;
    int CDMoney3;
    int CDMoney4;
    int CDMoney5;
    int CDMoney6;
    int CDMoney7;

    int tuditype;                                       // 土地类型                
    int costmoney;

    static MessageBox.OnOK cw;

    int CDMoney8;

    // Use this for initialization
    void Start()
    {
        HuangId = 0;

        // Unity calls OnEnable before Start, so CreatGardenTuDi is already subscribed when the
        // land layout is requested. HuangId must be 0 before the reply arrives.
        GameSendMsg.SendGardenTudiType();
    }

    void OnEnable()
    {
        Singleton<Game>.Instance.GardenCreateEvt += new Game.GardenCreateDelegate(CreatGardenTuDi);
        Singleton<Game>.Instance.GardenUpGodEvt += new Game.GardenUpGodDelegate(UpGod);
        Singleton<Game>.Instance.GardenPlantTypeEvt += new Game.GardenPlantTypeDelegate(PlantTypeOk);
        Singleton<Game>.Instance.GardenBuySeedEvt += new Game.GardenBuySeedDelegate(SeedNumber);
        Singleton<Game>.Instance.GardenHarvestEvt += new Game.GardenHarvestDelegate(PlantHarvest);
        Singleton<Game>.Instance.GardenResetLandCDTimeEvt += new Game.GardenResetLandCDTimeDelegate(Reset_LandCD);
    }

    void OnDisable()
    {
        // Removing a new delegate instance works because C# delegates compare equal when their
        // target and method match. Every handler added in OnEnable must be removed here, or Game
        // keeps calling into this object after it is disabled.
        Singleton<Game>.Instance.GardenCreateEvt -= new Game.GardenCreateDelegate(CreatGardenTuDi);
        Singleton<Game>.Instance.GardenUpGodEvt -= new Game.GardenUpGodDelegate(UpGod);
        Singleton<Game>.Instance.GardenPlantTypeEvt -= new Game.GardenPlantTypeDelegate(PlantTypeOk);
        Singleton<Game>.Instance.GardenBuySeedEvt -= new Game.GardenBuySeedDelegate(SeedNumber);
        Singleton<Game>.Instance.GardenHarvestEvt -= new Game.GardenHarvestDelegate(PlantHarvest);
        Singleton<Game>.Instance.GardenResetLandCDTimeEvt -= new Game.GardenResetLandCDTimeDelegate(Reset_LandCD);
    }

    // Update is called once per frame
    void Update()
    {
        // Each of the nine land slots ticks only while its CDTime is 0. A value of -1 means idle.
        // ii holds the remaining seconds as a double, so frame deltas accumulate.
        if (CDTime0 == 0)
        {
            Gardentudi script0 = grand_tudi[0].GetComponent<Gardentudi>();
            ii0 = ii0 - Time.deltaTime;
            // Seconds are floored, so the label never shows more time than remains. The countdown
            // ends once fewer than one whole second is left.
            int i = (int)Math.Floor(ii0);

            if (i <= 0)
            {
                script0.CD_Label.text = " ";
                script0.CD_Bg.gameObject.SetActiveRecursively(false);
                script0.uiSli.gameObject.SetActive(false);
                // When the cooldown ends, the land returns to its quality type, which makes it
                // plantable again.
                script0.Type = script0.PlantType;
                CDTime0 = -1;
                CDMoney0 = 0;
            }
            else
            {
                script0.CD_Bg.gameObject.SetActiveRecursively(true);
                script0.uiSli.gameObject.SetActive(false);
                // Formats hours, minutes and seconds. For example, 3725 s shows as 1, 2, 5.
                script0.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), i / 3600, (i % 3600) / 60, (i % 3600) % 60);
                // Reset price is 5 for every started 15-minute block of remaining time, rounded up
                // by the remainder check below. For example, 1000 s gives 1000 / 900 = 1 block, so
                // 5, and the 100 s remainder adds 5 more, so 10. A full 28,800 s gives exactly 32
                // blocks, so 160. DianJiTuDi shows this value in the reset dialog.
                CDMoney0 = i / 900 * 5;
                if (i % 900 > 0)
                {
                    CDMoney0 = CDMoney0 + 5;
                }
            }
        }
        if (CDTime1 == 0)
        {
            Gardentudi script1 = grand_tudi[1].GetComponent<Gardentudi>();
            ii1 = ii1 - Time.deltaTime;

            int j = (int)Math.Floor(ii1);
            if (j <= 0)
            {
                script1.CD_Label.text = " ";
                script1.CD_Bg.gameObject.SetActiveRecursively(false);
                script1.uiSli.gameObject.SetActive(false);
                script1.Type = script1.PlantType;
                CDTime1 = -1;
                CDMoney1 = 0;
            }
            else
            {
                script1.CD_Bg.gameObject.SetActiveRecursively(true);
                script1.uiSli.gameObject.SetActive(false);
                script1.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), j / 3600, (j % 3600) / 60, (j % 3600) % 60);
                CDMoney1 = j / 900 * 5;
                if (j % 900 > 0)
                {
                    CDMoney1 = CDMoney1 + 5;
                }
            }
        }
        if (CDTime2 == 0)
        {
            Gardentudi script2 = grand_tudi[2].GetComponent<Gardentudi>();
            ii2 = ii2 - Time.deltaTime;
            int k = (int)Math.Floor(ii2);

            if (k <= 0)
            {
                script2.CD_Label.text = " ";
                script2.CD_Bg.gameObject.SetActiveRecursively(false);
                script2.uiSli.gameObject.SetActive(false);
                script2.Type = script2.PlantType;
                CDTime2 = -1;
                CDMoney2 = 0;
            }
            else
            {
                script2.CD_Bg.gameObject.SetActiveRecursively(true);
                script2.uiSli.gameObject.SetActive(false);
                script2.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), k / 3600, (k % 3600) / 60, (k % 3600) % 60);
                CDMoney2 = k / 900 * 5;
                if (k % 900 > 0)
                {
                    CDMoney2 = CDMoney2 + 5;
                }
            }
        }
        if (CDTime3 == 0)
        {
            Gardentudi script3 = grand_tudi[3].GetComponent<Gardentudi>();
            ii3 = ii3 - Time.deltaTime;
            int f = (int)Math.Floor(ii3);

            if (f <= 0)
            {
                script3.CD_Label.text = " ";
                script3.CD_Bg.gameObject.SetActiveRecursively(false);
                script3.uiSli.gameObject.SetActive(false);
                script3.Type = script3.PlantType;
                CDTime3 = -1;
                CDMoney3 = 0;
            }
            else
            {
                script3.CD_Bg.gameObject.SetActiveRecursively(true);
                script3.uiSli.gameObject.SetActive(false);
                script3.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), f / 3600, (f % 3600) / 60, (f % 3600) % 60);
                CDMoney3 = f / 900 * 5;
                if (f % 900 > 0)
                {
                    CDMoney3 = CDMoney3 + 5;
                }
            }
        }
        if (CDTime4 == 0)
        {
            Gardentudi script4 = grand_tudi[4].GetComponent<Gardentudi>();
            ii4 = ii4 - Time.deltaTime;
            int l = (int)Math.Floor(ii4);

            if (l <= 0)
            {
                script4.CD_Label.text = " ";
                script4.CD_Bg.gameObject.SetActiveRecursively(false);
                script4.uiSli.gameObject.SetActive(false);
                script4.Type = script4.PlantType;
                CDTime4 = -1;
                CDMoney4 = 0;
            }
            else
            {
                script4.CD_Bg.gameObject.SetActiveRecursively(true);
                script4.uiSli.gameObject.SetActive(false);
                script4.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), l / 3600, (l % 3600) / 60, (l % 3600) % 60);
                CDMoney4 = l / 900 * 5;
                if (l % 900 > 0)
                {
                    CDMoney4 = CDMoney4 + 5;
                }
            }
        }
        if (CDTime5 == 0)
        {
            Gardentudi script5 = grand_tudi[5].GetComponent<Gardentudi>();
            ii5 = ii5 - Time.deltaTime;
            int g = (int)Math.Floor(ii5);

            if (g <= 0)
            {
                script5.CD_Label.text = " ";
                script5.CD_Bg.gameObject.SetActiveRecursively(false);
                script5.uiSli.gameObject.SetActive(false);
                script5.Type = script5.PlantType;
                CDTime5 = -1;
                CDMoney5 = 0;
            }
            else
            {
                script5.CD_Bg.gameObject.SetActiveRecursively(true);
                script5.uiSli.gameObject.SetActive(false);
                script5.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), g / 3600, (g % 3600) / 60, (g % 3600) % 60);
                CDMoney5 = g / 900 * 5;
                if (g % 900 > 0)
                {
                    CDMoney5 = CDMoney5 + 5;
                }
            }
        }
        if (CDTime6 == 0)
        {
            Gardentudi script6 = grand_tudi[6].GetComponent<Gardentudi>();
            ii6 = ii6 - Time.deltaTime;
            int m = (int)Math.Floor(ii6);

            if (m <= 0)
            {
                script6.CD_Label.text = " ";
                script6.CD_Bg.gameObject.SetActiveRecursively(false);
                script6.uiSli.gameObject.SetActive(false);
                script6.Type = script6.PlantType;
                CDTime6 = -1;
                CDMoney6 = 0;
            }
            else
            {
                script6.CD_Bg.gameObject.SetActiveRecursively(true);
                script6.uiSli.gameObject.SetActive(false);
                script6.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), m / 3600, (m % 3600) / 60, (m % 3600) % 60);
                CDMoney6 = m / 900 * 5;
                if (m % 900 > 0)
                {
                    CDMoney6 = CDMoney6 + 5;
                }
            }
        }
        if (CDTime7 == 0)
        {
            Gardentudi script7 = grand_tudi[7].GetComponent<Gardentudi>();
            ii7 = ii7 - Time.deltaTime;
            int n = (int)Math.Floor(ii7);

            if (n <= 0)
            {
                script7.CD_Label.text = " ";
                script7.CD_Bg.gameObject.SetActiveRecursively(false);
                script7.uiSli.gameObject.SetActive(false);
                script7.Type = script7.PlantType;
                CDTime7 = -1;
                CDMoney7 = 0;
            }
            else
            {
                script7.CD_Bg.gameObject.SetActiveRecursively(true);
                script7.uiSli.gameObject.SetActive(false);
                script7.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), n / 3600, (n % 3600) / 60, (n % 3600) % 60);
                CDMoney7 = n / 900 * 5;
                if (n % 900 > 0)
                {
                    CDMoney7 = CDMoney7 + 5;
                }
            }
        }
        if (CDTime8 == 0)
        {
            Gardentudi script8 = grand_tudi[8].GetComponent<Gardentudi>();
            ii8 = ii8 - Time.deltaTime;
            int o = (int)Math.Floor(ii8);

            if (o <= 0)
            {
                script8.CD_Label.text = " ";
                script8.CD_Bg.gameObject.SetActiveRecursively(false);
                script8.uiSli.gameObject.SetActive(false);
                script8.Type = script8.PlantType;
                CDTime8 = -1;
                CDMoney8 = 0;
            }
            else
            {
                script8.CD_Bg.gameObject.SetActiveRecursively(true);
                script8.uiSli.gameObject.SetActive(false);
                script8.CD_Label.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9180), o / 3600, (o % 3600) / 60, (o % 3600) % 60);
                CDMoney8 = o / 900 * 5;
                if (o % 900 > 0)
                {
                    CDMoney8 = CDMoney8 + 5;
                }
            }
        }
    }

    //重置土地倒计时
    void Reset_LandCD(int TudiID)
    {
        // The server has confirmed the cooldown reset. Mode 2 stops this land's counter, and Type
        // returns to the quality type so the land can be planted again.
        Gardentudi script = grand_tudi[TudiID].GetComponent<Gardentudi>();
        script.CD_Label.text = " ";
        script.CD_Bg.gameObject.SetActiveRecursively(false);
        script.uiSli.gameObject.SetActive(false);

        if (script.PlantType == 1)
        {
            script.Background.spriteName = "ui_texture_42";
            CreatCDTime(script, 2, 0);
            script.Type = 1;
        }
        if (script.PlantType == 2)
        {
            script.Background.spriteName = "ui_texture_41";
            CreatCDTime(script, 2, 0);
            script.Type = 2;
        }
        if (script.PlantType == 3)
        {
            script.Background.spriteName = "ui_texture_40";
            CreatCDTime(script, 2, 0);
            script.Type = 3;
        }
    }
    //太阳种子个数
    void SeedNumber()
    {
        // Runs once per confirmed purchase, so each event adds exactly one seed.
        FlowerSeed = FlowerSeed + 1;
        TaiYangLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9130), FlowerSeed);
        SetTextTipSeed(this.GouMai.gameObject);
    }
    //购买种子获得
    void SetTextTipSeed(GameObject TextTips)
    {
        TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9132), Color.green, new Vector3(0, 20, 0));
    }
    //开启土地和改变土地类型
    void UpGod(int PlantId)
    {
        // The land after the upgraded one becomes the next to unlock, but only if it is still
        // locked.
        foreach (Gardentudi script in grand_tudi)
        {
            if (script.Tudi_id == PlantId + 1 && script.Type == 0)
            {
                script.Background.spriteName = "ui_texture_046";
                script.Background.transform.localPosition = new Vector3(0, 15, 0);
                script.Background.transform.localScale = new Vector3(216, 145, 1);
                script.Type = -2;
            }
        }

        // One upgrade step per event: -2 unlocks at quality 1, 1 becomes 2, and 2 becomes 3. Lands
        // that are cooling down or planted keep their state here.
        foreach (Gardentudi script in grand_tudi)
        {
            if (script.Tudi_id == PlantId)
            {
                if (script.Type == -2)
                {
                    script.Background.spriteName = "ui_texture_42";
                    script.Background.transform.localPosition = new Vector3(0, 0, 0);
                    script.Background.transform.localScale = new Vector3(216, 123, 1);
                    script.Type = 1;
                    script.PlantType = 1;
                }
                else if (script.Type == 1)
                {
                    script.Background.spriteName = "ui_texture_41";
                    script.Background.transform.localPosition = new Vector3(0, 0, 0);
                    script.Background.transform.localScale = new Vector3(216, 123, 1);
                    script.Type = 2;
                    script.PlantType = 2;
                }
                else if (script.Type == 2)
                {
                    script.Background.spriteName = "ui_texture_40";
                    script.Background.transform.localPosition = new Vector3(0, 0, 0);
                    script.Background.transform.localScale = new Vector3(216, 123, 1);
                    script.Type = 3;
                    script.PlantType = 3;
                }
            }
        }
    }
    //初始化操作
    public void CreatGardenTuDi()
    {
        // Seed count is reloaded from GardenMgr and replaces any local change.
        FlowerSeed = Game.GardenMgr.FlowerSeeds;
        TaiYangLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9130), FlowerSeed);
        // grand_tudi is filled in list order. index advances only inside the state and type
        // branches below, so each server entry must match one of them to stay aligned with
        // grand_tudi.
        index = 0;
        foreach (StructLand server_land in Singleton<Game>.Instance.GardenTypelist)
        {
            if (server_land.state == 1)     //解锁与刷新后及质量改变后的土地
            {
                if (server_land.type == 0)
                {
                    Gardentudi script0 = grand_tudi[index].GetComponent<Gardentudi>();
                    // Only the first locked land becomes the next unlockable one (-2), and the
                    // others stay locked (0). HuangId is reset only in Start, so on later calls
                    // every locked land takes the locked branch. UpGod marks the next -2 land
                    // after an upgrade.
                    if (HuangId == 0)
                    {
                        script0.Background.spriteName = "ui_texture_046";
                        script0.Background.transform.localPosition = new Vector3(0, 15, 0);
                        script0.Background.transform.localScale = new Vector3(216, 145, 1);
                        script0.CD_Label.text = " ";
                        script0.CD_Bg.gameObject.SetActiveRecursively(false);
                        script0.uiSli.gameObject.SetActive(false);
                        script0.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                        script0.Type = -2;
                        HuangId++;
                    }
                    else
                    {
                        script0.Background.spriteName = "ui_texture_43";
                        script0.CD_Label.text = " ";
                        script0.CD_Bg.gameObject.SetActiveRecursively(false);
                        script0.uiSli.gameObject.SetActive(false);
                        script0.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                        script0.Type = 0;
                    }
                    script0.PlantType = 0;
                    index++;
                }
                if (server_land.type == 1)
                {
                    Gardentudi script1 = grand_tudi[index].GetComponent<Gardentudi>();
                    script1.Background.spriteName = "ui_texture_42";
                    script1.CD_Label.text = " ";
                    script1.CD_Bg.gameObject.SetActiveRecursively(false);
                    script1.uiSli.gameObject.SetActive(false);
                    script1.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                    script1.PlantType = 1;
                    script1.Type = 1;
                    index++;
                }
                if (server_land.type == 2)
                {
                    Gardentudi script2 = grand_tudi[index].GetComponent<Gardentudi>();
                    script2.Background.spriteName = "ui_texture_41";
                    script2.CD_Label.text = " ";
                    script2.CD_Bg.gameObject.SetActiveRecursively(false);
                    script2.uiSli.gameObject.SetActive(false);
                    script2.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                    script2.PlantType = 2;
                    script2.Type = 2;
                    index++;
                }
                if (server_land.type == 3)
                {
                    Gardentudi script3 = grand_tudi[index].GetComponent<Gardentudi>();
                    script3.Background.spriteName = "ui_texture_40";
                    script3.CD_Label.text = " ";
                    script3.CD_Bg.gameObject.SetActiveRecursively(false);
                    script3.uiSli.gameObject.SetActive(false);
                    script3.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                    script3.PlantType = 3;
                    script3.Type = 3;
                    index++;
                }
            }

            // state 2 lands have a crop on them. The taller collider matches the one set in
            // GardenPlant1.
            if (server_land.state == 2) //种植种子后未成熟土地图片
            {
                Gardentudi aa0 = grand_tudi[index].GetComponent<Gardentudi>();

                BoxCollider bg0 = grand_tudi[index].GetComponent<BoxCollider>();
                bg0.center = new Vector3(0, 50, 0);
                bg0.size = new Vector3(140, 150, 0);
                if (server_land.seed.type == 1)
                {
                    aa0.CD_Label.text = " ";
                    aa0.CD_Bg.gameObject.SetActiveRecursively(false);
                    aa0.uiSli.gameObject.SetActive(false);
                    if (!aa0.SpriteZhongzi.gameObject.active)
                    {
                        aa0.SpriteZhongzi.gameObject.SetActiveRecursively(true);
                    }
                    aa0.SpriteZhongzi.spriteName = "shu";
                    aa0.Type = 6;
                    aa0.PlantType = server_land.type;
                }
                if (server_land.seed.type == 2)
                {
                    aa0.CD_Label.text = " ";
                    aa0.CD_Bg.gameObject.SetActiveRecursively(false);
                    aa0.uiSli.gameObject.SetActive(false);
                    if (!aa0.SpriteZhongzi.gameObject.active)
                    {
                        aa0.SpriteZhongzi.gameObject.SetActiveRecursively(true);
                    }
                    aa0.SpriteZhongzi.spriteName = "shu-1";
                    aa0.Type = 7;
                    aa0.PlantType = server_land.type;
                }
                if (server_land.type == 1)
                {
                    aa0.Background.spriteName = "ui_texture_42";
                    aa0.CD_Label.text = " ";
                    aa0.CD_Bg.gameObject.SetActiveRecursively(false);
                    aa0.uiSli.gameObject.SetActive(false);
                    index++;
                }
                if (server_land.type == 2)
                {
                    aa0.Background.spriteName = "ui_texture_41";
                    aa0.CD_Label.text = " ";
                    aa0.CD_Bg.gameObject.SetActiveRecursively(false);
                    aa0.uiSli.gameObject.SetActive(false);
                    index++;
                }
                if (server_land.type == 3)
                {
                    aa0.Background.spriteName = "ui_texture_40";
                    aa0.CD_Label.text = " ";
                    aa0.CD_Bg.gameObject.SetActiveRecursively(false);
                    aa0.uiSli.gameObject.SetActive(false);
                    index++;
                }
            }


            // state 3 lands are cooling down. The cooldown resumes from the server's cd_time start
            // stamp.
            if (server_land.state == 3)
            {
                if (server_land.type == 1)
                {
                    Gardentudi script = grand_tudi[index].GetComponent<Gardentudi>();
                    script.Background.spriteName = "ui_texture_42";
                    CreatCDTime(script, 1, server_land.cd_time);
                    script.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                    script.PlantType = 1;
                    script.Type = -1;
                    index++;
                }
                if (server_land.type == 2)
                {

                    Gardentudi script = grand_tudi[index].GetComponent<Gardentudi>();
                    script.Background.spriteName = "ui_texture_41";
                    CreatCDTime(script, 1, server_land.cd_time);
                    script.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                    script.PlantType = 2;
                    script.Type = -1;
                    index++;
                }
                if (server_land.type == 3)
                {
                    Gardentudi script = grand_tudi[index].GetComponent<Gardentudi>();
                    script.Background.spriteName = "ui_texture_40";
                    CreatCDTime(script, 1, server_land.cd_time);
                    script.SpriteZhongzi.gameObject.SetActiveRecursively(false);
                    script.PlantType = 3;
                    script.Type = -1;
                    index++;
                }
            }
        }
        // When the ninth land reaches quality 3, the upgrade button is hidden.
        Gardentudi script8 = grand_tudi[8].GetComponent<Gardentudi>();
        if (script8.PlantType == 3)
        {
            this.shengji_bt.gameObject.SetActiveRecursively(false);
        }
    }


    // 点击种子土地事件
    void DianJiTuDi(GameObject tudi)
    {
        DangQianTD = tudi;
        Gardentudi tudity = tudi.GetComponent<Gardentudi>();
        int i = tudity.Type;
        // Type codes as used here: 0 locked, -2 next to unlock, 1 to 3 empty land of that quality,
        // -1 cooling down, 6 and 7 planted with seed type 1 and 2. Type 5 is handled like -1.
        switch (i)
        {
            case 0: Game.ShowSystemText(GCGameText_bw.GC_Text_9126); break;
            case 5:
            case -1:
                // Tudi_id is the land's 0-based position in grand_tudi, matching the CDMoney field
                // used below. An id outside 0 to 8 shows no dialog.
                if (tudity.Tudi_id == 0)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney0), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 1)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney1), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 2)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney2), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 3)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney3), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 4)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney4), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 5)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney5), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 6)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney6), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 7)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney7), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                if (tudity.Tudi_id == 8)
                {
                    MessageBox messagebox = new MessageBox();
                    messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_310), CDMoney8), this.gameObject, delegate()
                    {
                        GameSendMsg.SendGardenReset_LandCD(tudity.Tudi_id);
                    }, null);
                    break;
                }
                break;
            case 6:
            case 7:
                Gardentudi script2 = DangQianTD.GetComponent<Gardentudi>();
                BoxCollider bg = DangQianTD.GetComponent<BoxCollider>();
                // The collider stays off while the harvest slider runs, so repeated clicks cannot
                // start a second harvest. PlantHarvest turns it back on.
                bg.enabled = false;
                script2.uiSli.gameObject.SetActive(true);
                script2.uiSli.sliderValue = 0;
                GardenSlider script3 = script2.uiSli.gameObject.GetComponent<GardenSlider>();
                script3.GHarvest();
                break;
            case -2:
                // Unlocking costs the next quality at this land's 1-based position. A -2 land has
                // PlantType 0 from CreatGardenTuDi, so it unlocks at quality 1.
                PlantType(tudity.PlantType + 1, tudity.Tudi_id + 1); break;
            default:
                // Empty land of quality 1 to 3 opens the seed picker.
                CreatPerfab_LeiXing(); break;
        }
    }

    /// <summary>
    /// TuDiId must be a valid grand_tudi index. The request sends that land's own Tudi_id.
    /// </summary>
    public void GardenHarvest(int TuDiId)
    {
        Gardentudi tudity = grand_tudi[TuDiId].GetComponent<Gardentudi>();
        GameSendMsg.SendGardenHarvest(tudity.Tudi_id);
    }

    // 生成种子类型Prefab
    void CreatPerfab_LeiXing()
    {
        GameObject garden_leixingInstance = NGUITools.AddChild(PrefabgardenParent, garden_leixing);
        if (garden_leixingInstance != null && PrefabgardenParent != null)
        {
            GardenLeixing script = garden_leixingInstance.GetComponent<GardenLeixing>();
            GardenCreatperfab script1 = script.Taiyang.GetComponent<GardenCreatperfab>();
            // Both picker buttons get the clicked land and this UI object, so their handlers know
            // which land to plant on.
            script1.TuDi = DangQianTD;
            script1.gardenui = this.gameObject;
            script1.PrefabZhongzhiParent = PrefabZhongzhiParent1;

            GardenCreatperfab script2 = script.XinYunCao.GetComponent<GardenCreatperfab>();
            script2.TuDi = DangQianTD;
            script2.gardenui = this.gameObject;
            script2.PrefabZhongzhiParent = PrefabZhongzhiParent1;
        }
    }

    //升级土地
    void UpTudi()
    {
        // Finds the single land the upgrade button acts on, judged by the first land's quality
        // (tuditype). Quality 1 unlocks the land marked -2. Quality 2 or 3 raises the first land
        // still one step behind. n1 makes only the first match act. n2 records that any match
        // happened, including a refusal.
        int index1 = 0;
        int n1 = -1;
        int n2 = -1;
        foreach (Gardentudi script in grand_tudi)
        {
            index1 = index1 + 1;
            if (index1 == 1)
            {
                tuditype = script.PlantType;
            }
            if (tuditype == 1 && script.Type == -2 && n1 == -1)
            {
                PlantType(tuditype, index1);
                n1++;
                n2++;
            }
            if (tuditype == 2 && script.PlantType == 1 && n1 == -1)
            {
                // A land that is cooling down (-1) or has a crop on it (6 or 7) cannot be
                // upgraded. The message is shown and the search stops, with no fallback to another
                // land.
                if (script.Type == -1 || script.Type == 6 || script.Type == 7)
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
                    n1++;
                    n2++;
                }
                else
                {
                    PlantType(tuditype, index1);
                    n1++;
                    n2++;
                }
            }
            if (tuditype == 3 && script.PlantType == 2 && n1 == -1)
            {
                if (script.Type == -1 || script.Type == 6 || script.Type == 7)
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
                    n1++;
                    n2++;
                }
                else
                {
                    PlantType(tuditype, index1);
                    n1++;
                    n2++;
                }
            }
        }
        // No land lags behind the first one, so the first land itself is upgraded to the next
        // quality. If it is already at quality 3, only the message is shown.
        if (n2 == -1)
        {
            if (tuditype < 3)
            {
                if (grand_tudi[0].Type == -1 || grand_tudi[0].Type == 6 || grand_tudi[0].Type == 7)
                {
                    Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
                }
                else
                {
                    PlantType(tuditype + 1, 1);
                }
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9184);
            }
        }
    }

    //升级
    void PlantType(int tuditype, int index1)
    {
        // Cost is quality × 1-based land position × 100. For example, quality 2 on the fourth land
        // costs 2 × 4 × 100 = 800. The server request takes the 0-based position, so it sends
        // index1 - 1.
        costmoney = tuditype * index1 * 100;
        MessageBox messagebox = new MessageBox();
        messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9127), costmoney, index1), this.gameObject, delegate()
        {
            GameSendMsg.SendGardenUpTuDi(index1 - 1);
        }, null);
    }

    //购买种子
    void BuySeeds()
    {
        // The daily buy limit comes from the VIP table row at level + 1.
        int vipId = Game.VipMgr.Vip.Level;
        ExlRow_bw row0 = ExlDataMgr.Vip.GetRowByIndex(vipId + 1);
        int j = (int)row0.GetRowField(ExlField_Vip.Buy_6);
        // Holding 8 seeds blocks buying before the daily limit is checked.
        if (FlowerSeed >= 8)
        {
            Game.ShowSystemText(GCGameText_bw.GC_Text_9178);
        }
        else
        {
            Garden_BuySeed = Game.GainDayCountByType_bw(GC_PlayerDayCount_bw.GC_BuyGardenSeed);
            if (j <= Garden_BuySeed)
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9230);
                return;
            }
            // Price grows by 2 with each purchase of the day. For example, the third purchase
            // costs 2 × 3 = 6. The local count only rises when the server confirms through
            // SeedNumber.
            costmoney = 2 * (Garden_BuySeed + 1);
            MessageBox messagebox = new MessageBox();
            messagebox.Show(string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9129), costmoney, Garden_BuySeed + 1), this.gameObject, delegate()
            {
                GameSendMsg.SendGardenBuySeed();
            }, null);
        }

    }

    // Code For Slider
    //点击种子后
    void GardenPlant(GameObject ClickTuDi)
    {
        ClickPlant = ClickTuDi;
        Gardentudi script2 = DangQianTD.GetComponent<Gardentudi>();
        script2.uiSli.gameObject.SetActive(true);
        script2.uiSli.sliderValue = 0;
        GardenSlider script3 = script2.uiSli.gameObject.GetComponent<GardenSlider>();
        // The plant request is sent before the picker is hidden and the slider starts.
        // GardenPlant1 needs the picker's GardenZhongzhi, which sits two levels above the clicked
        // button.
        GardenPlant1(ClickTuDi);
        ClickPlant.transform.parent.parent.gameObject.SetActiveRecursively(false);
        script3.GPlant(ClickTuDi);
    }

    /// <summary>
    /// Applies the planted-land collider and disables it until PlantTypeOk re-enables it after the
    /// handshake.
    /// </summary>
    public void GardenPlant1(GameObject ClickTuDi)
    {
        GardenZhongzhi script = ClickTuDi.transform.parent.parent.GetComponent<GardenZhongzhi>();
        Gardentudi tudity = DangQianTD.GetComponent<Gardentudi>();
        if (script.ZhongZiId == 1)
        {
            Game.GardenMgr.FlowerLv(1);
        }
        if (script.ZhongZiId == 2)
        {
            Game.GardenMgr.GrassLV(1);
        }
        BoxCollider bg = DangQianTD.GetComponent<BoxCollider>();
        bg.center = new Vector3(0, 50, 0);
        bg.size = new Vector3(140, 150, 0);
        bg.enabled = false;

        GameSendMsg.SendGardenPlant(script.ZhongZiId, tudity.Tudi_id);
    }

    /// <summary>
    /// Called when the planting slider finishes. If the server reply has already arrived, it
    /// applies the planted state now. Otherwise PlantTypeOk applies it when the reply comes.
    /// </summary>
    public void GardenPlant2(int TudiIdz)
    {
        Gardentudi script4 = grand_tudi[TudiIdz].GetComponent<Gardentudi>();
        script4.sliderType = 1;
        if (script4.s2cType == 1)
        {
            PlantTypeOk(script4.ZhongZhiType, script4.Tudi_id);
        }
    }

    /// <summary>
    /// Both the slider finishing (GardenPlant2 sets sliderType = 1) and the server reply (this
    /// handler sets s2cType = 1) must happen before the land shows as planted. Whichever arrives
    /// second applies the planted state, so the two may come in either order. ClickPlant must
    /// already be set by GardenPlant before this branch runs.
    /// </summary>
    void PlantTypeOk(int ZhongZhiType, int TudiId)
    {
        Gardentudi script5 = grand_tudi[TudiId].GetComponent<Gardentudi>();
        script5.ZhongZhiType = ZhongZhiType;
        script5.s2cType = 1;
        if (script5.sliderType == 1)
        {
            if (ZhongZhiType == 1)
            {
                // Only seed type 1 uses up a solar seed, so only that type lowers the local count.
                FlowerSeed = FlowerSeed - 1;
                TaiYangLabel.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9130), FlowerSeed);
            }
            ClickPlant.transform.parent.parent.gameObject.SetActiveRecursively(false);
            if (ZhongZhiType == 1)
            {
                if (!script5.SpriteZhongzi.gameObject.active)
                {
                    script5.SpriteZhongzi.gameObject.SetActiveRecursively(true);
                }
                script5.SpriteZhongzi.spriteName = "shu";
                script5.Type = 6;
                // Both handshake flags are cleared only in the seed type 1 and 2 branches. This
                // lets the next planting on this land start from a clean state.
                script5.s2cType = 0;
                script5.sliderType = 0;
            }
            else if (ZhongZhiType == 2)
            {
                if (!script5.SpriteZhongzi.gameObject.active)
                {
                    script5.SpriteZhongzi.gameObject.SetActiveRecursively(true);
                }
                script5.SpriteZhongzi.spriteName = "shu-1";
                script5.Type = 7;
                script5.s2cType = 0;
                script5.sliderType = 0;
            }
            BoxCollider bg = grand_tudi[TudiId].GetComponent<BoxCollider>();
            bg.enabled = true;
        }
    }

    // 收获完成后的处理
    void PlantHarvest(int seedType, int award, int TudiId)
    {
        Gardentudi script3 = grand_tudi[TudiId].GetComponent<Gardentudi>();
        effect = NGUITools.AddChild(script3.Effect, D_ZhuEffect);
        script3.SpriteZhongzi.gameObject.SetActiveRecursively(false);
        BoxCollider bg = grand_tudi[TudiId].GetComponent<BoxCollider>();
        bg.enabled = true;
        // Restores the short collider of an empty land. A planted land uses the taller one (center
        // 50, height 150).
        bg.center = new Vector3(0, 4, 0);
        bg.size = new Vector3(140, 73, 0);

        // Harvesting seed type 2 (Type 7) starts a fresh eight-hour cooldown. Harvesting seed type
        // 1 (Type 6) returns the land to its quality type at once.
        if (script3.PlantType == 1 && script3.Type == 7)
        {
            script3.Background.spriteName = "ui_texture_42";
            CreatCDTime(script3, 0, 0);
            script3.Type = -1;
        }
        else if (script3.PlantType == 1 && script3.Type == 6)
        {
            script3.Background.spriteName = "ui_texture_42";
            script3.Type = 1;
        }
        if (script3.PlantType == 2 && script3.Type == 7)
        {
            script3.Background.spriteName = "ui_texture_41";
            CreatCDTime(script3, 0, 0);
            script3.Type = -1;
        }
        else if (script3.PlantType == 2 && script3.Type == 6)
        {
            script3.Background.spriteName = "ui_texture_41";
            script3.Type = 2;
        }
        if (script3.PlantType == 3 && script3.Type == 7)
        {
            script3.Background.spriteName = "ui_texture_40";
            CreatCDTime(script3, 0, 0);
            script3.Type = -1;
        }
        else if (script3.PlantType == 3 && script3.Type == 6)
        {
            script3.Background.spriteName = "ui_texture_40";
            script3.Type = 3;
        }
        SetTextTip(script3.gameObject, seedType, award);
    }

    //种子获得信息
    void SetTextTip(GameObject TextTips, int seedType, int award)
    {
        if (seedType == 1)
        {
            TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_3004) + "+" + award, Color.green, new Vector3(0, 20, 0));
        }
        if (seedType == 2)
        {
            TextTip.Add("PrefabN/UI/TextTip", TextTips, ExlDataMgr.GetText(GCGameText_bw.GC_Text_3005) + "+" + award, Color.green, new Vector3(0, 20, 0));
        }

    }

    //生成倒计时
    void CreatCDTime(Gardentudi tudi, int CreatCD, long ResCDTime)
    {
        //全新土地CD
        if (tudi.Tudi_id == 0 && CreatCD == 0)
        {
            CDTime0 = 0;
            // A fresh cooldown is 28,800 s, which is eight hours.
            ii0 = 28800;
        }
        //原有土地CD
        else if (tudi.Tudi_id == 0 && CreatCD == 1)
        {
            CDTime0 = 0;
            // Resumes a cooldown from the server time in milliseconds when it started: 28,800,000
            // ms is the full eight hours, minus the time already elapsed, converted to seconds.
            // For example, a start 2 hours ago gives (28,800,000 - 7,200,000) / 1000 = 21,600 s
            // left. If the time elapsed is more than eight hours the result is zero or negative,
            // and the next Update ends the countdown at once.
            ii0 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        //土地cd置0
        else if (tudi.Tudi_id == 0 && CreatCD == 2)
        {
            // Mode 2 only stops the counter. The label and background are cleared by the caller.
            CDTime0 = -1;
        }
        ////////////////////////////////////////////////////////////
        if (tudi.Tudi_id == 1 && CreatCD == 0)
        {
            CDTime1 = 0;
            ii1 = 28800;
        }
        else if (tudi.Tudi_id == 1 && CreatCD == 1)
        {
            CDTime1 = 0;
            ii1 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 1 && CreatCD == 2)
        {
            CDTime1 = -1;
        }
        /////////////////////////////////////////////////////
        if (tudi.Tudi_id == 2 && CreatCD == 0)
        {
            CDTime2 = 0;
            ii2 = 28800;
        }
        else if (tudi.Tudi_id == 2 && CreatCD == 1)
        {
            CDTime2 = 0;
            ii2 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 2 && CreatCD == 2)
        {
            CDTime2 = -1;
        }
        //////////////////////////////////////////////////////
        if (tudi.Tudi_id == 3 && CreatCD == 0)
        {
            CDTime3 = 0;
            ii3 = 28800;
        }
        else if (tudi.Tudi_id == 3 && CreatCD == 1)
        {
            CDTime3 = 0;
            ii3 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 3 && CreatCD == 2)
        {
            CDTime3 = -1;
        }
        /////////////////////////////////////////////////////
        if (tudi.Tudi_id == 4 && CreatCD == 0)
        {
            CDTime4 = 0;
            ii4 = 28800;
        }
        else if (tudi.Tudi_id == 4 && CreatCD == 1)
        {
            CDTime4 = 0;
            ii4 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 4 && CreatCD == 2)
        {
            CDTime4 = -1;
        }
        ////////////////////////////////////////////////////////////////
        if (tudi.Tudi_id == 5 && CreatCD == 0)
        {
            CDTime5 = 0;
            ii5 = 28800;
        }
        else if (tudi.Tudi_id == 5 && CreatCD == 1)
        {
            CDTime5 = 0;
            ii5 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 5 && CreatCD == 2)
        {
            CDTime5 = -1;
        }
        ///////////////////////////////////////////////////////////////////////
        if (tudi.Tudi_id == 6 && CreatCD == 0)
        {
            CDTime6 = 0;
            ii6 = 28800;
        }
        else if (tudi.Tudi_id == 6 && CreatCD == 1)
        {
            CDTime6 = 0;
            ii6 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 6 && CreatCD == 2)
        {
            CDTime6 = -1;
        }
        ////////////////////////////////////////////////////////////////
        if (tudi.Tudi_id == 7 && CreatCD == 0)
        {
            CDTime7 = 0;
            ii7 = 28800;
        }
        else if (tudi.Tudi_id == 7 && CreatCD == 1)
        {
            CDTime7 = 0;
            ii7 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 7 && CreatCD == 2)
        {
            CDTime7 = -1;
        }
        ///////////////////////////////////////////////////////////////////
        if (tudi.Tudi_id == 8 && CreatCD == 0)
        {
            CDTime8 = 0;
            ii8 = 28800;
        }
        else if (tudi.Tudi_id == 8 && CreatCD == 1)
        {
            CDTime8 = 0;
            ii8 = (28800000 - (Game.GainServerTimeInMills_bw() - ResCDTime)) / 1000;
        }
        else if (tudi.Tudi_id == 8 && CreatCD == 2)
        {
            CDTime8 = -1;
        }
    }
}

/*
 * Fills and updates the pet advancement panel from the Beast table row for the current phase,
 * Game.PetanimalMgr.petJie. Start hides the growth digit sprites, then runs PetInit for labels,
 * sliders and skill slots, PetAvatar for the two models and PetOilCreatItem for the two item
 * icons. OnEnable subscribes handlers to Game events and OnDisable removes them. Each handler
 * reruns PetInit, and success results also rerun PetAvatar. Button handlers send evolution or
 * item-use requests through GameSendMsg, and Cost_1 and the PetanimalMgr fields carry state
 * between refreshes and result handling.
 */
using UnityEngine;
using System.Collections;

//宠物UI控制脚本
public class PetanimalUI : MonoBehaviour {
	public UILabel _petLiftName;	        // 左边宠物名 
	public UILabel _petState;               // 宠物状态
	public UILabel _petName;		        // 宠物名字
	public UILabel _petJieNum;		        // 宠物进阶数
	public UILabel _petGrowNum;		        // 成长值变化字体
	public UILabel _petLevel;		        // 宠物满级
	public UILabel _petLev;			        // 宠物级数显示
	public UISlider _petLevelSlider;		// 宠物等级slider
	public UILabel _petMingNum;		        // 宠物名属性数值
	public UILabel _petLiliangNum;	        // 宠物力量属性数值
	public UILabel _petZhiliNum;	        // 宠物智力属性数值
	public UILabel _petJuejiNum;	        // 宠物绝技属性数值
	public UILabel _petTiliNum;		        // 宠物体力数值
	public UILabel _petSuduNum;		        // 宠物速度数值
	public UILabel _petZhufuNum;	        // 宠物祝福数值
	public UILabel _petEvolution;	        // 宠物进化后名称
	public UILabel _petEvolutionNum;    	// 宠物进化后实阶
	public UISlider _petEvolutionSlider;	// 宠物进化Slider
	public UILabel _petEvolutionConsumption;// 进化花费物品数
	public UILabel _petZhufuLab;	        // 宠物祝福符状态
    public GameObject TextTips;         // 文字浮动提示
    public UIImageButton Btn1;
    public UIImageButton Btn2;
    public UIImageButton Btn3;
    public GameObject PetPromptParent;  //文字浮动的界面要求
    public GameObject PetPrompt;        // 文字浮动不足提示

    public GameObject PetMoneyOrItemNotm;//物品金币不足用我提示界面
    public GameObject PetSkill;//点击宠物技能显示界面
    public UILabel PetBlessingOilNum;//宠物祝福符数量文本显示
    public UITexture Texter2D;
    public UILabel PetDanYaoNum;//宠物丹药符数量文本显示
    public UITexture Texter2DDan;
    public GameObject TextTipOil;//祝福符使用成功文本

    public PetLiftController MonSter_Left;       // 左边宠物形象
    public PetRightController MonSter_Right;     // 右边宠物形象
    public UITexture MonsterSpriteLift;
    public UITexture MonsterSpriteRight;

    public GameObject[] PetSkillArray;  // 技能列表
    public UISprite[] PetGrowNumber;     // 成长值图片
    public GameObject[] PetItem;        //宠物界面材料
    
    /// <summary>
    /// Set by PetInit from CostNum. After each failed evolution it is shown in the tip and added to
    /// petBlessing.
    /// </summary>
    private int Cost_1;                 // 进化花费数量
    private GameObject petMoneyOrItem;//物品金币界面
    private GameObject petSkillsz;//宠物技能显示界面

    /// <summary>
    /// Shown level, parsed back from _petLev after it has been clamped to MaxLv.
    /// </summary>
    private int petLev;                 // 宠物等级
    private int i = 1;
    /// <summary>
    /// Write cursor into PetGrowNumber while digits are placed, reset to 0 after each pass.
    /// </summary>
    private int NumId = 0;
    /// <summary>
    /// Cartoon table indexes, read from the Beast Resource field of the next phase (right) and the
    /// current phase (left).
    /// </summary>
    private int ResourceRight;
    private int ResourceLift;

	// Use this for initialization
	void OnEnable () {
        // Each subscription has a matching removal in OnDisable. Removing a new delegate for the
        // same method works because delegates compare by target and method, so the panel gets no
        // events while disabled.
        Singleton<Game>.Instance.PetEvolution += new Game.PetanimalEvolution(PetEvolutionStart);
        Singleton<Game>.Instance.PetMaterial += new Game.PetanimalMaterial(PetMaterial);//宠物物品不足提示
        Singleton<Game>.Instance.PetAutomatuc += new Game.PetanimalAutomatuc(PetAutomatucStart);//自动进化
        Singleton<Game>.Instance.PetUseBlessingOil += new Game.PetUseBlessOilsz(PetUseBlessOilStart);
        Singleton<Game>.Instance.ChangeItemQualityEvt += OnCreateBox_bw;
        Singleton<Game>.Instance.DeleteItemEvt += OnCreateBox_bw;
	}
	void Start () {
        // All digit sprites start hidden. PetInit then shows one per digit of the growth change.
        for (int i = 0; i < PetGrowNumber.Length; ++i)
        {
            PetGrowNumber[i].gameObject.SetActive(false);
        }
        PetInit();
        PetAvatar();
        PetOilCreatItem();
	}
    void OnDisable()
    {
        Singleton<Game>.Instance.PetEvolution -= new Game.PetanimalEvolution(PetEvolutionStart);
        Singleton<Game>.Instance.PetMaterial -= new Game.PetanimalMaterial(PetMaterial);
        Singleton<Game>.Instance.PetAutomatuc -= new Game.PetanimalAutomatuc(PetAutomatucStart);
        Singleton<Game>.Instance.PetUseBlessingOil -= new Game.PetUseBlessOilsz(PetUseBlessOilStart);
        Singleton<Game>.Instance.ChangeItemQualityEvt -= OnCreateBox_bw;
        Singleton<Game>.Instance.DeleteItemEvt -= OnCreateBox_bw;
    }
    void OnCreateBox_bw(ClientItem item, int change_quantity)
    {
        // Any item quality change or deletion refreshes the whole panel so the item counts read in
        // PetInit stay current. The item and quantity arguments are not used.
        PetInit();
    }
    // 宠物立绘
    void PetAvatar()
    {
        // The left model uses the current phase's Resource and the right uses the next phase's. At
        // the last phase, with no next row, both show the current one. If no current row is found,
        // ResourceLift keeps its previous value.
        int nows = Game.PetanimalMgr.petJie;
        ExlRow_bw nowsRow = ExlDataMgr.Beast.GetRowByIndex(nows);
        ExlRow_bw nextRow = ExlDataMgr.Beast.GetRowByIndex(nows + 1);
        if (nowsRow != null)
        {
            ResourceLift = (int)nowsRow.GetRowField(ExlField_Beast.Resource);
        }
        if (nextRow != null)
        {
            ResourceRight = (int)nextRow.GetRowField(ExlField_Beast.Resource);
        }
        else
        {
            ResourceRight = (int)nowsRow.GetRowField(ExlField_Beast.Resource);
        }
        // Resource is a row index into the Cartoon table, whose Standby field is the path passed
        // to SetBodyEquip. A missing Cartoon row leaves that model unchanged.
        ExlRow_bw cOW = ExlDataMgr.Cartoon.GetRowByIndex(ResourceLift);
        if (cOW != null)
        {
            string path_1 = cOW.GetRowField(ExlField_Cartoon.Standby).ToString();
            MonSter_Left.SetBodyEquip(path_1);
        }
        ExlRow_bw cow2 = ExlDataMgr.Cartoon.GetRowByIndex(ResourceRight);
        if (cow2 != null)
        {
            string path_2 = cow2.GetRowField(ExlField_Cartoon.Standby).ToString();
            MonSter_Right.SetBodyEquip(path_2);
        }
    }
    // 初始化宠物数据
    void PetInit()
    {
        // Material counts are copied into the manager first because the rest of this method and
        // PetEvolutions read them from there.
        Game.PetanimalMgr.petBlessingOil = Game.StockTake.GetMaterialItemNum_bw(601);
        Game.PetanimalMgr.petDanYao = Game.StockTake.GetMaterialItemNum_bw(600);
        int node1 = Game.PetanimalMgr.petJie;//当前宠物进阶阶数
        ExlRow_bw nowRow = ExlDataMgr.Beast.GetRowByIndex(node1);
        // With no Beast row for the current phase, nothing on the panel is refreshed.
        if (nowRow == null) return;
        ExlRow_bw nextRow = ExlDataMgr.Beast.GetRowByIndex(node1 + 1);
        int petLevels = Game.ClientRoleInfo.role_level;//当前玩家等级
        int maxlevel = (int)nowRow.GetRowField(ExlField_Beast.MaxLv);//最大等级
        int Offset_LX = (int)nowRow.GetRowField(ExlField_Beast.Offset_LX);
        int Offset_LY = (int)nowRow.GetRowField(ExlField_Beast.Offset_LY);
        int Offset_RX = (int)nowRow.GetRowField(ExlField_Beast.Offset_RX);
        int Offset_RY = (int)nowRow.GetRowField(ExlField_Beast.Offset_RY);
        int Size_LX = (int)nowRow.GetRowField(ExlField_Beast.Size_LX);
        int Size_LY = (int)nowRow.GetRowField(ExlField_Beast.Size_LY);
        int Size_RX = (int)nowRow.GetRowField(ExlField_Beast.Size_RX);
        int Size_RY = (int)nowRow.GetRowField(ExlField_Beast.Size_RY);
        MonsterSpriteLift.transform.localPosition = new Vector3(Offset_LX, Offset_LY, 0);
        MonsterSpriteLift.transform.localScale = new Vector3(Size_LX, Size_LY, 0);
        MonsterSpriteRight.transform.localPosition = new Vector3(Offset_RX, Offset_RY, 0);
        MonsterSpriteRight.transform.localScale = new Vector3(Size_RX, Size_RY, 0);
        //判断级数
        if (petLevels >= maxlevel)
        {
            // Level is clamped to MaxLv. Role level 35 with MaxLv 50 shows 35 and a slider of 0.7;
            // role level 60 shows 50 and a full slider.
            _petLev.text = maxlevel.ToString();
            _petLevelSlider.sliderValue = 1;
        }
        else
        {
            _petLev.text = petLevels.ToString();
            _petLevelSlider.sliderValue = (float)petLevels / (float)maxlevel;
        }
        petLev = int.Parse(_petLev.text);
        // Integer math truncates: Potential 12 at level 35 gives 12 * 35 / 10 = 42.
        int petGrow = (int)nowRow.GetRowField(ExlField_Beast.Potential) * petLev / 10;       //成长值
        int petGrowChange = (int)nowRow.GetRowField(ExlField_Beast.Potential);     //成长值变化数
        Cost_1 = (int)nowRow.GetRowField(ExlField_Beast.CostNum);
        int moneys = (int)nowRow.GetRowField(ExlField_Beast.Money);//所需要金币
        int CostItem = (int)nowRow.GetRowField(ExlField_Beast.CostItem);//进化材料
        int affer = (int)nowRow.GetRowField(ExlField_Beast.Benison);//祝福符数
        int zhufu = Game.PetanimalMgr.petBlessing;
        int petoil = Game.PetanimalMgr.petBlessingOil;
        int petdanyao = Game.PetanimalMgr.petDanYao;
        ExlRow_bw itemName = ExlDataMgr.Item.GetRowByIndex(CostItem);
        string xx = itemName.GetRowField(ExlField_Item.ItemName).ToString();
        _petName.text = nowRow.GetRowField(ExlField_Beast.Name).ToString();
        _petLiftName.text = nowRow.GetRowField(ExlField_Beast.Name).ToString(); 
        _petJieNum.text = nowRow.GetRowField(ExlField_Beast.Phase).ToString();
        _petLevel.text = maxlevel.ToString();
        _petEvolutionConsumption.text = string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9495), Cost_1, xx, moneys);
        _petZhufuNum.text = zhufu.ToString();
        if (petoil <= 0)
        {
            // Counts of zero or below are shown as x0.
            PetBlessingOilNum.text = " x" + 0;
        }
        else
        {
            PetBlessingOilNum.text = " x" + petoil.ToString();
        }
        if (petdanyao <= 0)
        {
            PetDanYaoNum.text = " x" + 0;
        }
        else
        {
            PetDanYaoNum.text = " x" + petdanyao.ToString();
        }
        // Each character of the Potential value names a digit sprite, placed into PetGrowNumber
        // from index 0, so 12 sets the first two sprites to "1" and "2". The value must not have
        // more digits than PetGrowNumber has entries.
        string numsPlus = petGrowChange.ToString();
        char[] chs = numsPlus.ToCharArray();
        foreach (char ch in chs)
        {
            PetGrowNumber[NumId].gameObject.SetActive(true);
            PetGrowNumber[NumId].spriteName = ch.ToString();
            NumId += 1;
        }
        NumId = 0;
        float petMing = Game.PetanimalMgr.petMing;
        float petLiliang = Game.PetanimalMgr.petLiliang;
        float petZhili = Game.PetanimalMgr.petZhili;
        float petJueji = Game.PetanimalMgr.petJueji;
        float petSuDu = Game.PetanimalMgr.petShanghai;
        _petTiliNum.text = "+" + nowRow.GetRowField(ExlField_Beast.Energy).ToString();
        // Each attribute is growth times the manager's factor times level, truncated. Growth 42,
        // factor 0.5 and level 35 give +735. The speed label uses petShanghai as its factor.
        _petMingNum.text = "+" + (int)(petGrow * petMing * petLev);
        _petLiliangNum.text = "+" + (int)(petGrow * petLiliang * petLev);
        _petZhiliNum.text = "+" + (int)(petGrow * petZhili * petLev);
        _petJuejiNum.text = "+" + (int)(petGrow * petJueji * petLev);
        _petSuduNum.text = "+" + (int)(petGrow * petSuDu * petLev);
        int petTiliNums = (int)nowRow.GetRowField(ExlField_Beast.Energy);
        // Sets a static stamina format shared with CityRoleInfo_bw: 200 plus this phase's Energy,
        // so Energy 30 gives "{0:d}/230".
        CityRoleInfo_bw.STAMINA_FOTMAT = "{0:d}/" + (200 + petTiliNums);
        if (Game.PetanimalMgr.petState == 0)
        {
            _petState.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9474);
        }
        else
        {
            _petState.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9493);
        }
        //判断宠物的祝福值
        if (zhufu >= affer)
        {
            // The blessing slider is petBlessing over the Benison threshold, so 40 of 100 gives
            // 0.4. It is full once the threshold is reached.
            _petZhufuLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9494);
            _petEvolutionSlider.sliderValue = 1;
        }
        else
        {
            _petZhufuLab.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9489);
            _petEvolutionSlider.sliderValue = ((float)zhufu / (float)affer);
        }
        if (nextRow != null)
        {
            _petEvolution.text = nextRow.GetRowField(ExlField_Beast.Name).ToString();
            _petEvolutionNum.text = nextRow.GetRowField(ExlField_Beast.Phase).ToString();
        }
        else
        {
            // At the last phase there is no next row. The three buttons are disabled and the
            // target labels repeat the current phase.
            Btn1.enable = false;
            Btn2.enable = false;
            Btn3.enable = false;
            _petEvolution.text = nowRow.GetRowField(ExlField_Beast.Name).ToString();
            _petEvolutionNum.text = nowRow.GetRowField(ExlField_Beast.Phase).ToString();
        }
        // 判断宠物技能
        for (int i = 1; i <= PetSkillArray.Length; ++i)
        {
            // Slots are 1-based against phases. Each phase up to petJie has its skill unlocked,
            // with a see-through overlay and SelectStart 0; later slots lose their collider and
            // ignore clicks.
            if (i <= Game.PetanimalMgr.petJie)
            {
                ExlRow_bw rows1 = ExlDataMgr.Beast.GetRowByIndex(i);
                if (rows1 != null)
                {
                    int skillNo = (int)rows1.GetRowField(ExlField_Beast.Skill);
                    ExlRow_bw row2 = ExlDataMgr.Skills.GetRowByIndex(skillNo);
                    PetStart petskill = PetSkillArray[i - 1].GetComponent<PetStart>();
                    petskill._petSkillIcon.spriteName = row2.GetRowField(ExlField_Skill.Icon).ToString();
                    petskill._petSkillHeise.color = new Color(255f, 255f, 255f, 0f);
                    petskill.SelectStart = 0;
                    petskill.PetSkillId = skillNo;
                    petskill._petSkillSuo.gameObject.SetActive(false);
                }
            }
            else
            {
                BoxCollider petSkillBox = PetSkillArray[i - 1].GetComponent<BoxCollider>();
                petSkillBox.enabled = false;
            }
        }
        // 显示下一阶的黑色技能
        ExlRow_bw rows = ExlDataMgr.Beast.GetRowByIndex(Game.PetanimalMgr.petJie + 1);
        // The next phase's skill goes into slot petJie, the first locked one, with the overlay at
        // 0.7 alpha and SelectStart 1. Its collider is turned back on after the loop disabled it,
        // so it can still be clicked. This needs petJie to be below PetSkillArray.Length.
        if (rows != null)
        {
            int skillNo = (int)rows.GetRowField(ExlField_Beast.Skill); //技能ID
            ExlRow_bw row = ExlDataMgr.Skills.GetRowByIndex(skillNo);
            PetStart pst = PetSkillArray[Game.PetanimalMgr.petJie].GetComponent<PetStart>();
            pst._petSkillIcon.spriteName = row.GetRowField(ExlField_Skill.Icon).ToString();
            pst._petSkillHeise.color = new Color(1f, 1f, 1f, 0.7f);
            pst.SelectStart = 1;
            pst.PetSkillId = skillNo;
            pst._petSkillSuo.gameObject.SetActive(false);
            BoxCollider petSkillBox = PetSkillArray[Game.PetanimalMgr.petJie].GetComponent<BoxCollider>();
            petSkillBox.enabled = true;
        }
    }
    //宠物技能点击显示
    void OnclickPetSkill(GameObject obj)
    {
        // Each click adds a new skill panel under PetPromptParent at x -180 and copies the clicked
        // slot's skill id, pet id and SelectStart into it.
        petSkillsz = NGUITools.AddChild(PetPromptParent, PetSkill);
        petSkillsz.transform.localPosition = new Vector3(-180,0,0);
        PetSkillUI skill = petSkillsz.GetComponent<PetSkillUI>();
        PetStart pC = obj.GetComponent<PetStart>();
        skill.petSkillId = pC.PetSkillId;
        skill.petId = pC.PetId;
        skill.petSkillstart = pC.SelectStart;
    }
	// Update is called once per frame
	void Update () {
	}
    //宠物物品不足提示
    void PetMaterial(int PetMatstart)
    {
        petMoneyOrItem = NGUITools.AddChild(PetPromptParent, PetMoneyOrItemNotm);
        PetMoneyOrItemNotmUI PetMaterialClick = petMoneyOrItem.GetComponent<PetMoneyOrItemNotmUI>();
        // Only 0 and 1 set a count and a text. Any other value leaves the new prompt with its
        // defaults.
        if (PetMatstart == 0)
        {
            PetMaterialClick.count = 0;
            PetMaterialClick.Name.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9527).ToString();
        }
        else if (PetMatstart == 1)
        {
            PetMaterialClick.count = 1;
            PetMaterialClick.Name.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9526).ToString();
        }
    }
    // 创建祝福符和丹药Item
    void PetOilCreatItem()
    {
        // Icons and cells for items 602 and 603 are set once, from Start. A missing row leaves
        // that slot as it is.
        ExlRow_bw itemIcon = ExlDataMgr.Item.GetRowByIndex(602);
        if (itemIcon != null)
        {
            string path = itemIcon.GetRowField(ExlField_Item.ItemIcon).ToString();
            Texter2D.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(path, Texter2D, false);
            BattleItemCell itemEquip = PetItem[0].GetComponentInChildren<BattleItemCell>();
            itemEquip.SetItemProtoInfo_bw(602);
        }
        ExlRow_bw itemDanIcon = ExlDataMgr.Item.GetRowByIndex(603);
        if (itemDanIcon != null)
        {
            string path = itemDanIcon.GetRowField(ExlField_Item.ItemIcon).ToString();
            Texter2DDan.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(path, Texter2DDan, false);
            BattleItemCell itemEquip = PetItem[1].GetComponentInChildren<BattleItemCell>();
            itemEquip.SetItemProtoInfo_bw(603);
        }
    }
    //使用祝福符
    void PetUseBlessOilStart(long roleId, int beastId, int state)
    {
        // The event arguments are not used. The panel is refreshed before the success tip appears.
        PetInit();

        SetTextTipOil();
    }
    //自动进化
    void PetAutomatucStart(int PetAutStart)
    {
        // On result 0 it shows the failure tip and adds Cost_1 to the blessing before refreshing,
        // so the new value is shown. It then sends another evolve-all request, so each failure
        // result leads to another attempt. Result 1 refreshes the labels and models.
        if (PetAutStart == 0)
        {
            SetTextTipNoSucc();
            Game.PetanimalMgr.petBlessing += Cost_1;
            PetInit();
            GameSendMsg.SendPetEvolutionAll();
        }
        else if (PetAutStart == 1)
        {
            PetInit();
            PetAvatar();
        }
    }
    //手动进化
    void PetEvolutionStart(int petEtionStart)
    {
        // Same handling as PetAutomatucStart, but no new request is sent.
        if (petEtionStart == 0)
        {
            SetTextTipNoSucc();
            Game.PetanimalMgr.petBlessing += Cost_1;
            PetInit();
        }
        else if (petEtionStart == 1)
        {
            PetInit();
            PetAvatar();
        }
    }
    // 使用祝福符成功！
    void SetTextTipOil()
    {
        TextTip.Add("PrefabN/UI/TextTip", TextTipOil, ExlDataMgr.GetText(GCGameText_bw.GC_Text_9532), Color.green, new Vector3(0, 20, 0));
    }
    // 进化未成功
    void SetTextTipNoSucc()
    {
        TextTip.Add("PrefabN/UI/TextTip", TextTips, string.Format(ExlDataMgr.GetText(GCGameText_bw.GC_Text_9499), Cost_1), Color.green, new Vector3(0, 20, 0));
    }
    // 宠物战斗状态
    void PetStates()
    {
        // Toggles between states 0 and 1 and updates the label locally. No message is sent here.
        if (Game.PetanimalMgr.petState == 0)
        {
            Game.PetanimalMgr.petState = 1;
            _petState.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9493);
        }
        else
        {
            Game.PetanimalMgr.petState = 0;
            _petState.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_9474);
        }
    }
    // 进化
    void PetEvolutions(GameObject obj)
    {
        PetStart pC = obj.GetComponent<PetStart>();
        // The clicked object's SelectStart picks the action: 0 sends an evolution request, 1 opens
        // the PetPrompt popup at (210, -110), and 2 uses a blessing item.
        if (pC.SelectStart == 0)
        {
            GameSendMsg.SendPetEvolution();
        }
        else if (pC.SelectStart == 1)
        {
            GameObject coins = NGUITools.AddChild(PetPromptParent, PetPrompt);
            coins.transform.localPosition = new Vector3(210, -110, 0);
        }
        else if (pC.SelectStart == 2)
        {
            // The count comes from PetInit. The first item with ItemID 601 in special bag 0 is
            // used, and nothing is sent when the lookup returns null.
            if (Game.PetanimalMgr.petBlessingOil > 0)
            {
                ArrayList item = Game.StockTake.GetItemFromSpecialBag_bw(0, ExlField_Item.ItemID, 601);
                if (item != null)
                {
                    ClientItem temp = (ClientItem)(item[0]);
                    GameSendMsg.UseItem_bw(temp._ItemID, -1, 0);
                }
            }
            else
            {
                Game.ShowSystemText(GCGameText_bw.GC_Text_9531);
            }
        }
    }
}

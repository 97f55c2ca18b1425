/*
 * Drives the loading screen shown between scenes. On Start it releases all asset bundles and
 * builds a list of asset paths the next step needs. It hands that list to the bundle manager for
 * download, and when the download callback fires it starts the asynchronous scene load. The list
 * is collected by walking game data tables from roots chosen by Game.NextScene and the battle
 * type, following chains such as role to actor to animations and effects, monster to skills and
 * attacks to emitters to bullets, and cargo to further cargo or monsters. Collectors funnel into
 * _AssetList mainly through adders that skip empty names and duplicates. Meanwhile Update moves
 * the progress bar and rotates a random hint text with its background.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Holds the shared state of one loading pass: _AssetList is filled by the collector methods and
/// passed to the bundle manager, while _BLoadingScene and _FJinDu drive the progress display in
/// Update until a download callback or the stepped progress clears the flag.
/// </summary>
public class LoadingMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Actor ids that LoadActorAsset_bw skips; the list is created lazily on that method's first
    /// call.
    /// </summary>
    List<int> _LoadedActorList;

    public UITexture _BGTex;
    public UILabel _Introduce;
    public UISlider _UIJingDu;
    public UILabel _LoadingText;
    public UISprite _SpriteLeft;
    public UISprite _SpriteRight;

    /// <summary>
    /// Seconds left until the next hint refresh. It starts at 0, so the first Update also
    /// refreshes, and LoadGameIntroduce_bw resets it to 5 only when the hint table exists.
    /// </summary>
    float _RefeshIntroduceTime = 0f;

    /// <summary>
    /// Progress value from 0 to 1 shown on _UIJingDu. Awake pushes its initial 0 to the slider,
    /// Start sets it to 0.5, and the stepped mode in Update adds 0.1 per frame.
    /// </summary>
    private float _FJinDu;

    /// <summary>
    /// Asset paths queued for the bundle download. It is null until an adder or
    /// CheckAssetInfoList_bw creates it, and it is cleared at the start of each LoadAssetInfo_bw
    /// pass.
    /// </summary>
    List<string> _AssetList = null;

    /// <summary>
    /// Operation of the last async scene load started by Loading or LoadingNext.
    /// </summary>
    AsyncOperation _Async = null;

    /// <summary>
    /// True while the progress display should advance. A load pass sets it, and it is cleared by
    /// either download callback or by Update once stepped progress passes 0.9.
    /// </summary>
    bool _BLoadingScene = false;

    /// <summary>
    /// Flag read by CheckLoadAssetFinished_bw. It starts true, is set false when the next scene is
    /// the battle scene, and is set back to true by LoadAssetProcess_bw.
    /// </summary>
    bool _BLoadAssetEnd = true;

    /// <summary>
    /// Size of the last submitted non-movie download list; LoadAssetInfo_bw writes it from
    /// _AssetList.Count right before submitting.
    /// </summary>
    public int nTotalAsset
    {
        get { return m_nTotalAsset; }
        set { m_nTotalAsset = value; }
    }

    /// <summary>
    /// Starts at 1 and keeps that value until LoadAssetInfo_bw counts a non-null list, after which
    /// it can be 0 for an empty list.
    /// </summary>
    int m_nTotalAsset = 1;

    bool _BLoading = false;

    /// <summary>
    /// Shows a random hint row from the Waiting table and loads that row's background texture from
    /// Resources under Textures/Loading. When the table is absent nothing changes and the timer is
    /// not reset, so Update calls this again on every frame.
    /// </summary>
    void LoadGameIntroduce_bw()
    {
        if (ExlDataMgr.Waiting != null)
        {            
            _RefeshIntroduceTime = 5f;

            System.Random random = new System.Random();
            // Random.Next excludes its upper bound, so the index falls in 1..count-2: with 10 rows
            // it picks 1 to 8. With exactly 2 rows it always returns 1, and with fewer rows
            // Next(1, 0 or less) throws ArgumentOutOfRangeException.
            int randIndex = random.Next(1, ExlDataMgr.Waiting.GetRowCount() - 1);

            ExlRow_bw exlRow = ExlDataMgr.Waiting.GetRowByIndex(randIndex);
            string text = exlRow.GetRowField(ExlField_Waiting.Text).ToString();

            _Introduce.text = text;
            _Introduce.enabled = true;
            string bgTexPath = "Textures/Loading/" + exlRow.GetRowField(ExlField_Waiting.UseTex);
            Texture2D texAsset = null;
            // Resources.Load returns null for a missing path and the as-cast yields null for a
            // non-texture asset; in either case the material's texture becomes null.
            texAsset = Resources.Load(bgTexPath) as Texture2D;

            _BGTex.material.mainTexture = texAsset;
            // MakePixelPerfect runs after the texture change, so the widget takes the new
            // texture's pixel size.
            _BGTex.MakePixelPerfect();
            _BGTex.depth = 2;
        }
    }

    /// <summary>
    /// 检查地图预加载资源是否完成
    /// </summary>
    bool CheckLoadAssetFinished_bw()
    {
        return _BLoadAssetEnd;
    }

    /// <summary>
    /// Ignores its argument and marks preloading as finished, which CheckLoadAssetFinished_bw then
    /// reports.
    /// </summary>
    void LoadAssetProcess_bw(object obj)
    {
        _BLoadAssetEnd = true;
    }

    /// <summary>
    /// Queues a caller-given map name. AddLoadMapAsset_bw repeats the null and empty checks and
    /// also rejects "0".
    /// </summary>
    void LoadMapAsset_bw(string name)
    {
        if ((name != null) && (name != string.Empty))
        {
            AddLoadMapAsset_bw(name);
        }
    }

    /// <summary>
    /// Looks up the current copy's map name in the GameCopy table, using Game.CurSceneAttrInfo.ID
    /// directly as the row index, and queues it as a prefab path.
    /// </summary>
    void LoadMapAsset_bw()
    {
        if (ExlDataMgr.GameCopy != null)
        {
            int rowIndex = Game.CurSceneAttrInfo.ID;
            int rowFieldIndex = ExlField_GameCopy.CopyMap;

            ExlRow_bw exlRow = ExlDataMgr.GameCopy.GetRowByIndex(rowIndex);
            if ((exlRow != null) && (exlRow.GetRowField(rowFieldIndex) != null))
            {
                // name here is the inherited UnityEngine.Object.name, so this assignment also
                // renames the GameObject this component sits on to the map name.
                name = exlRow.GetRowField(rowFieldIndex).ToString();
                if ((name != null) && (name != string.Empty))
                {
                    AddLoadMapAsset_bw(name);
                }
            }
        }
    }

    /// <summary>
    /// Turns a bare resource name into an Assets/Resources prefab path and appends it once; for
    /// "Maps/M1" the entry is "Assets/Resources/Maps/M1.prefab". Null, empty and "0" are ignored,
    /// and the duplicate check is case-sensitive, unlike the one in AddLoadAssetInfo_bw.
    /// </summary>
    void AddLoadMapAsset_bw(string asset)
    {
        if ((asset != null) && (asset != string.Empty) && (asset != "0"))
        {
            asset = "Assets/Resources/" + asset + ".prefab";
            if (_AssetList == null)
            {
                _AssetList = new List<string>();
            }

            if (!_AssetList.Contains(asset))
            {
                _AssetList.Add(asset);
            }
        }
    }

    /// <summary>
    /// Adder used by the table collectors. It skips names that CheckAssetIsEmpty_bw rejects, maps
    /// the name through BundleDownLoadControl.GetDownLoadAssetPath, and appends the mapped path
    /// only if no existing entry matches it when case is ignored.
    /// </summary>
    void AddLoadAssetInfo_bw(string asset)
    {
        if (!CheckAssetIsEmpty_bw(asset))
        {
            asset = BundleDownLoadControl.GetDownLoadAssetPath(asset);

            if (_AssetList == null)
            {
                _AssetList = new List<string>();
            }

            // 如果不存在  那么添加
            bool bChe = false;
            // Linear scan with lower-cased comparison, so each add walks the whole list, and two
            // names whose mapped paths differ only in letter case count as one entry.
            foreach (string a in _AssetList)
            {
                if (a.ToLower() == asset.ToLower())
                {
                    bChe = true;
                    break;
                }
            }
            if (!bChe)
            {
                _AssetList.Add(asset);
            }
        }
    }

    /// <summary>
    /// Queues the asset named in the SpecialEffects row with the given id. Ids of 0 or below add
    /// nothing, so callers can pass a 0 read from a table field without checking it first.
    /// </summary>
    void LoadAssetOfEffect_bw(int effect)
    {
        if (effect > 0)
        {
            int rowIndex = effect;
            int rowFieldIndex = ExlField_SpecialEffects.Name;
            ExlRow_bw exlRow = ExlDataMgr.SpecialEffects.GetRowByIndex(rowIndex);
            if ((exlRow != null) && (exlRow.GetRowField(rowFieldIndex) != null))
            {
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }
        }
    }

    /// <summary>
    /// Splits a ';'-separated id string into ints and leaves 0 for empty segments: "3;;5" gives [3,
    /// 0, 5] and "3;" gives [3, 0]. String.Split always yields at least one element, so only null
    /// input returns null. A non-numeric segment makes int.Parse throw FormatException. Callers
    /// drop the 0 entries through their own id &gt; 0 checks.
    /// </summary>
    int[] ParseIdToInt_bw(string values)
    {
        char[] splitStr = new char[1] { ';' };
        if (values != null)
        {
            string[] idStrList = values.Split(splitStr);
            if ((idStrList != null) && (idStrList.Length > 0))
            {
                int[] idIntList = new int[idStrList.Length];
                for (int i = 0; i < idStrList.Length; i++)
                {
                    string tempStr = idStrList[i];
                    if ((tempStr != null) && (tempStr != string.Empty))
                    {
                        idIntList[i] = int.Parse(tempStr);
                    }
                }
                return idIntList;
            }
        }
        return null;
    }
    /// <summary>
    /// Dispatches one cargo output pair: type 1 follows another Cargo row and type 2 a Monsters
    /// row. Any other type, or a non-positive id, adds nothing.
    /// </summary>
    void LoadCrossNextAsset(int type, int id)
    {
        if ((type > 0) && (id > 0))
        {
            if (type == 1)
            {
                LoadAssetOfCross_bw(id);
            }
            else if (type == 2)
            {
                LoadAssetOfMonster_bw(id);
            }
        }
    }

    /// <summary>
    /// Collects what a Cargo row needs: its cartoon actor, its special effect, two clothes assets,
    /// and up to ten Output/Op pairs that can lead to further cargo or monster rows. One call can
    /// therefore walk a whole chain of rows.
    /// </summary>
    void LoadAssetOfCross_bw(int id)
    {
        if (id > 0)
        {
            int rowIndex = id;
            ExlRow_bw exlRow = ExlDataMgr.Cargo.GetRowByIndex(rowIndex);
            if (exlRow == null)
            {
                return;
            }

            int rowFieldIndex = 0;
            if (exlRow.GetRowField(ExlField_Cargo.CartoonModel) != null)
            {
                rowFieldIndex = ExlField_Cargo.CartoonModel;
                LoadActorAsset_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if (exlRow.GetRowField(ExlField_Cargo.SpecialEffects) != null)
            {
                rowFieldIndex = ExlField_Cargo.SpecialEffects;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if (exlRow.GetRowField(ExlField_Cargo.Clothes_1) != null)
            {
                rowFieldIndex = ExlField_Cargo.Clothes_1;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if (exlRow.GetRowField(ExlField_Cargo.Clothes_2) != null)
            {
                rowFieldIndex = ExlField_Cargo.Clothes_2;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }


            // Each Output_n/Op_n pair is read the same way. output and OP are reset to 0 first, so
            // a missing Op_n field sends 0 and LoadCrossNextAsset ignores the pair rather than
            // reusing the previous pair's id.
            int output = 0;
            int OP = 0;

            if (exlRow.GetRowField(ExlField_Cargo.Output_1) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_1).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_1) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_1).ToString());
                }

                // Example: Output_1 = 2 and Op_1 = 15 queue monster row 15's actor, skills,
                // attacks and clothes.
                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_2) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_2).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_2) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_2).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_3) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_3).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_3) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_3).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_4) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_4).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_4) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_4).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_5) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_5).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_5) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_5).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_6) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_6).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_6) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_6).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_7) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_7).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_7) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_7).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_8) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_8).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_8) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_8).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_9) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_9).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_9) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_9).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }

            output = 0;
            OP = 0;
            if (exlRow.GetRowField(ExlField_Cargo.Output_10) != null)
            {
                output = int.Parse(exlRow.GetRowField(ExlField_Cargo.Output_10).ToString());
                if (exlRow.GetRowField(ExlField_Cargo.Op_10) != null)
                {
                    OP = int.Parse(exlRow.GetRowField(ExlField_Cargo.Op_10).ToString());
                }

                LoadCrossNextAsset(output, OP);
            }
        }
    }

    /// <summary>
    /// Collects a monster row's actor, its ';'-separated skill and attack id lists, and two clothes
    /// assets. A missing row makes every field check false, so nothing is added.
    /// </summary>
    void LoadAssetOfMonster_bw(int monster)
    {
        if (monster > 0)
        {
            int rowIndex = monster;
            int rowFieldIndex = 0;
            ExlRow_bw exlRow = ExlDataMgr.Monsters.GetRowByIndex(rowIndex);

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Monsters.B_Actor) != null))
            {
                int actor = int.Parse(exlRow.GetRowField(ExlField_Monsters.B_Actor).ToString());
                LoadActorAsset_bw(actor);
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Monsters.B_Skill) != null))
            {
                LoadAssetSkillList_bw(exlRow.GetRowField(ExlField_Monsters.B_Skill).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Monsters.B_Attack) != null))
            {
                LoadAssetAttackList_bw(exlRow.GetRowField(ExlField_Monsters.B_Attack).ToString());
            }

            if ((exlRow != null) && exlRow.GetRowField(ExlField_Monsters.Clothes_1) != null)
            {
                AddLoadAssetInfo_bw(exlRow.GetRowField(ExlField_Monsters.Clothes_1).ToString());
            }
            if ((exlRow != null) && exlRow.GetRowField(ExlField_Monsters.Clothes_2) != null)
            {
                AddLoadAssetInfo_bw(exlRow.GetRowField(ExlField_Monsters.Clothes_2).ToString());
            }
        }
    }

    /// <summary>
    /// Asks Game for the current copy's monster list, cargo list and emitter ids, passing the scene
    /// ID as both copy arguments, and collects assets for each entry. Nothing is collected when
    /// that call returns false.
    /// </summary>
    void LoadAssetOfMonster_bw()
    {
        List<MonsterData_bw> monsterSet = null;
        List<MonsterData_bw> crossSet = null;
        // The emitter list is created here and filled by the callee, so only its count matters in
        // the check below.
        List<int> emitterSet = new List<int>();
        bool res = Game.GainMonsterListByCopyID_bw(Game.CurSceneAttrInfo.ID, Game.CurSceneAttrInfo.ID, out monsterSet, out crossSet, emitterSet);
        if (res)
        {
            foreach (MonsterData_bw monsterData in monsterSet)
            {
                if (monsterData != null)
                {
                    LoadAssetOfMonster_bw(monsterData.ID);
                }
            }

            if (crossSet != null)
            {
                foreach (MonsterData_bw crossData in crossSet)
                {
                    if (crossData != null)
                    {
                        LoadAssetOfCross_bw(crossData.ID);
                    }
                }
            }

            if ((emitterSet != null) && (emitterSet.Count > 0))
            {
                foreach (int emitterData in emitterSet)
                {
                    LoadAssetEmitter_bw(emitterData);
                }
            }            
        }
    }


    /// <summary>
    /// Walks the direct children of a clip node and treats the id attribute of each Bullet element
    /// as an emitter id. A Bullet without an id attribute makes the indexer return null, and
    /// reading Value then throws.
    /// </summary>
    void LoadClipNodeActionEmitter_bw(XmlNode xclip)
    {
        foreach(XmlNode xnode in xclip.ChildNodes)
        {
            if ((xnode != null) && (xnode.Name == "Bullet"))
            {
                LoadAssetEmitter_bw(int.Parse(xnode.Attributes["id"].Value));
            }
        }
    }

    /// <summary>
    /// Follows a cut animation name to its clip in XmlMgr_bw.XClipBullet and collects the emitters
    /// its bullets reference. The name must be a key of ClipNodes, the node must be named Clip, and
    /// its name attribute must equal the key; otherwise nothing happens.
    /// </summary>
    void LoadActionEmitter_bw(string actionName)
    {
        if ((actionName != null) && (actionName != string.Empty) && (actionName != "0") && 
            (XmlMgr_bw.XClipBullet != null) && (XmlMgr_bw.XClipBullet.ClipNodes != null) && XmlMgr_bw.XClipBullet.ClipNodes.ContainsKey(actionName))
        {
            XmlNode xclip = XmlMgr_bw.XClipBullet.ClipNodes[actionName];

            if ((xclip != null) && (xclip.Name == "Clip"))
            {
                string name = xclip.Attributes["name"].Value;
                if (name == actionName)
                {
                    LoadClipNodeActionEmitter_bw(xclip);
                }
            }
        }        
    }

    /// <summary>
    /// Maps a skill action name to four Cartoon column indexes: the animation column and its three
    /// effect columns. For example, "cast2" gives Skill_02 and Skill_02_EF_01..03, and "catch1"
    /// gives Catch_01 with Catch_01_SE_01..03. Any other name returns four zeros, so loadSkillAsset
    /// then reads column 0 four times.
    /// </summary>
    int[] GetSkillAssetListBySkillIntName(string name)
    {
        int[] rowFieldValue = new int[4];

        if (name == "cast1")
        {
            rowFieldValue[0] = ExlField_Cartoon.Skill_01;
            rowFieldValue[1] = ExlField_Cartoon.Skill_01_EF_01;
            rowFieldValue[2] = ExlField_Cartoon.Skill_01_EF_02;
            rowFieldValue[3] = ExlField_Cartoon.Skill_01_EF_03;
        }
        else if (name == "cast2")
        {
            rowFieldValue[0] = ExlField_Cartoon.Skill_02;
            rowFieldValue[1] = ExlField_Cartoon.Skill_02_EF_01;
            rowFieldValue[2] = ExlField_Cartoon.Skill_02_EF_02;
            rowFieldValue[3] = ExlField_Cartoon.Skill_02_EF_03;
        }
        else if (name == "cast3")
        {
            rowFieldValue[0] = ExlField_Cartoon.Skill_03;
            rowFieldValue[1] = ExlField_Cartoon.Skill_03_EF_01;
            rowFieldValue[2] = ExlField_Cartoon.Skill_03_EF_02;
            rowFieldValue[3] = ExlField_Cartoon.Skill_03_EF_03;
        }
        else if (name == "cast4")
        {
            rowFieldValue[0] = ExlField_Cartoon.Skill_04;
            rowFieldValue[1] = ExlField_Cartoon.Skill_04_EF_01;
            rowFieldValue[2] = ExlField_Cartoon.Skill_04_EF_02;
            rowFieldValue[3] = ExlField_Cartoon.Skill_04_EF_03;
        }
        else if (name == "cast5")
        {
            rowFieldValue[0] = ExlField_Cartoon.Skill_05;
            rowFieldValue[1] = ExlField_Cartoon.Skill_05_EF_01;
            rowFieldValue[2] = ExlField_Cartoon.Skill_05_EF_02;
            rowFieldValue[3] = ExlField_Cartoon.Skill_05_EF_03;
        }
        else if (name == "cast6")
        {
            rowFieldValue[0] = ExlField_Cartoon.Skill_06;
            rowFieldValue[1] = ExlField_Cartoon.Skill_06_EF_01;
            rowFieldValue[2] = ExlField_Cartoon.Skill_06_EF_02;
            rowFieldValue[3] = ExlField_Cartoon.Skill_06_EF_03;
        }
        else if (name == "catch1")
        {
            rowFieldValue[0] = ExlField_Cartoon.Catch_01;
            rowFieldValue[1] = ExlField_Cartoon.Catch_01_SE_01;
            rowFieldValue[2] = ExlField_Cartoon.Catch_01_SE_02;
            rowFieldValue[3] = ExlField_Cartoon.Catch_01_SE_03;
        }
        else if (name == "catch2")
        {
            rowFieldValue[0] = ExlField_Cartoon.Catch_02;
            rowFieldValue[1] = ExlField_Cartoon.Catch_02_SE_01;
            rowFieldValue[2] = ExlField_Cartoon.Catch_02_SE_02;
            rowFieldValue[3] = ExlField_Cartoon.Catch_02_SE_03;
        }



        return rowFieldValue;
    }


    /// <summary>
    /// Collects the assets of one Cartoon row: each animation state's asset with its first effect,
    /// the four cut animations with their bullet emitters and three effects each, and then the
    /// skill animations from this same row that the player's valid skills use. Repeated calls for
    /// the same id add nothing new, because the adders skip duplicates.
    /// </summary>
    void LoadActorAssetParse_bw(int actor)
    {
        if ((actor > 0) && (ExlDataMgr.Cartoon != null))
        {
            int rowIndex = actor;
            int rowFieldIndex = 0;
            ExlRow_bw exlRow = ExlDataMgr.Cartoon.GetRowByIndex(rowIndex);

            // The state pattern below repeats for Victory, Dizzy, In, Act, Standby, Rest,
            // Interval, Go, Run, Hidden, Speed, Die and Fly. The state column is an asset name
            // added directly, and its _SE_01 column is a SpecialEffects id resolved through
            // LoadAssetOfEffect_bw.
            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Victory) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Victory;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Victory_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Victory_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Dizzy) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Dizzy;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Dizzy_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Dizzy_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.In) != null))
            {
                rowFieldIndex = ExlField_Cartoon.In;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.In_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.In_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Act) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Act;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Act_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Act_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Standby) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Standby;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Standby_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Standby_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Rest) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Rest;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Rest_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Rest_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Interval) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Interval;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Interval_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Interval_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Go) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Go;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Go_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Go_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Run) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Run;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Run_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Run_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Hidden) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Hidden;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Hidden_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Hidden_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Speed) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Speed;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Speed_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Speed_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Die) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Die;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Die_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Die_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Fly) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Fly;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Fly_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Fly_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            // BeHit contributes only its animation, while Fly_BeHit below has both an animation
            // and an effect.
            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.BeHit) != null))
            {
                rowFieldIndex = ExlField_Cartoon.BeHit;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Fly_BeHit) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Fly_BeHit;
                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Fly_BeHit_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Fly_BeHit_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }


            // Each cut column is used twice: as an asset name, and as a clip key into the bullet
            // XML, so the emitters fired during the cut are also collected.
            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_01;

                string tempStr = exlRow.GetRowField(rowFieldIndex).ToString();

                AddLoadAssetInfo_bw(tempStr);
                LoadActionEmitter_bw(tempStr);
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_01_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_01_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_01_SE_02) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_01_SE_02;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_01_SE_03) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_01_SE_03;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_02) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_02;

                string tempStr = exlRow.GetRowField(rowFieldIndex).ToString();

                AddLoadAssetInfo_bw(tempStr);
                LoadActionEmitter_bw(tempStr);
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_02_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_02_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_02_SE_02) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_02_SE_02;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_02_SE_03) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_02_SE_03;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_03) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_03;

                string tempStr = exlRow.GetRowField(rowFieldIndex).ToString();

                AddLoadAssetInfo_bw(tempStr);
                LoadActionEmitter_bw(tempStr);
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_03_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_03_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_03_SE_02) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_03_SE_02;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_03_SE_03) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_03_SE_03;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_04) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_04;

                string tempStr = exlRow.GetRowField(rowFieldIndex).ToString();

                AddLoadAssetInfo_bw(tempStr);
                LoadActionEmitter_bw(tempStr);
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_04_SE_01) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_04_SE_01;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_04_SE_02) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_04_SE_02;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Cartoon.Cut_04_SE_03) != null))
            {
                rowFieldIndex = ExlField_Cartoon.Cut_04_SE_03;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            //------roleskill------

            ArrayList skList = Game.RoleSkillList.GetValidSkillList();
            
            // The role's valid skill list is applied to whichever actor is being parsed, including
            // monster, cargo and beast actors. Each skill's SkInit act name chooses which columns
            // of this actor row are loaded.
            if (skList != null && skList.Count > 0)
            {
                foreach (PlayerValidSkillData_bw way in skList)
                {
                    int it = way.skill.GetSkillId();
                    this.loadSkillAsset(it, exlRow);
                    ExlRow_bw skillExlRow = ExlDataMgr.SkInit.GetRowByIndex(it);
                    // (int) unboxes the field, so it must hold a boxed int. When Buff_3 is 20000,
                    // Buff_3_1 and Buff_3_2 are read as further skill ids, and their animations
                    // and effects are loaded from this row as well; ids of 0 or below are skipped.
                    int BuffIndex_INT2 = (int)skillExlRow.GetRowField(ExlField_SkInit.Buff_3);
                    if (BuffIndex_INT2 == 20000)
                    {
                        int id = (int)skillExlRow.GetRowField(ExlField_SkInit.Buff_3_1);
                        if (id > 0)
                        {
                            this.loadSkillAsset(id, exlRow);
                        }
                        int id2 = (int)skillExlRow.GetRowField(ExlField_SkInit.Buff_3_2);
                        if (id2 > 0)
                        {
                            this.loadSkillAsset(id2, exlRow);
                        }
                    }
                           
                }

            } 




        }
    }
    /// <summary>
    /// Loads one skill's animation and three effects from an actor row. The SkInit act name picks
    /// the columns through GetSkillAssetListBySkillIntName. The animation column goes to
    /// AddLoadAssetInfo_bw and the three effect ids go to LoadAssetOfEffect_bw, which ignores ids
    /// of 0 or below.
    /// </summary>
    void loadSkillAsset(int skillId, ExlRow_bw exlRow)
    {
        ExlRow_bw skillExlRow = ExlDataMgr.SkInit.GetRowByIndex(skillId);
        string nameStr = skillExlRow.GetRowField(ExlField_SkInit.Act_Name).ToString();
        int[] skList = this.GetSkillAssetListBySkillIntName(nameStr);
        string tempStr = exlRow.GetRowField(skList[0]).ToString();
        AddLoadAssetInfo_bw(tempStr);

        int fxIndex = int.Parse(exlRow.GetRowField(skList[1]).ToString());
        int fxIndex1 = int.Parse(exlRow.GetRowField(skList[2]).ToString());
        int fxIndex2 = int.Parse(exlRow.GetRowField(skList[3]).ToString());

        LoadAssetOfEffect_bw(fxIndex);
        LoadAssetOfEffect_bw(fxIndex1);
        LoadAssetOfEffect_bw(fxIndex2);
    }
    /// <summary>
    /// Builds a SkillPojo_bw from the Skills row, then layers the SkInit row (Skill_Type 1) or the
    /// SkPass row (Skill_Type 2) of the same Id over it and sets Level to 1; other types keep only
    /// the Skills config. Returns null for an id of 0 or below or a missing row, and every returned
    /// skill has BeginTime reset to 0.
    /// </summary>
    public static SkillPojo_bw LoadSkillPo_bw(int id)
    {
        if (id > 0)
        {
            ExlRow_bw exlRow = ExlDataMgr.Skills.GetRowByIndex(id);
            if (exlRow != null)
            {
                SkillPojo_bw skill = new SkillPojo_bw();
                skill.LoadConfig_bw(ExlDataMgr.Skills, exlRow);

                if (skill.Skill_Type == 1)
                {
                    if (ExlDataMgr.SkInit != null)
                    {
                        // skill.Id is filled by the first LoadConfig_bw call, so the second table
                        // is keyed by the loaded skill's own id rather than by the argument.
                        ExlRow_bw tempRow = ExlDataMgr.SkInit.GetRowByIndex(skill.Id);
                        skill.LoadConfig_bw(ExlDataMgr.SkInit, tempRow);
                        skill.Level = 1;
                    }
                }
                else if (skill.Skill_Type == 2)
                {
                    if (ExlDataMgr.SkPass != null)
                    {
                        ExlRow_bw tempRow = ExlDataMgr.SkPass.GetRowByIndex(skill.Id);
                        skill.LoadConfig_bw(ExlDataMgr.SkPass, tempRow);
                        skill.Level = 1;
                    }
                }
                skill.BeginTime = 0;
                return skill;
            }
        }
        return null;
    }
    /// <summary>
    /// Entry point for actor collection used by roles, monsters, cargo and movies. It ignores ids
    /// of 0 or below, creates _LoadedActorList on first use, and parses the actor only when its id
    /// is not in that list. Beasts go to LoadActorAssetParse_bw directly and bypass this check.
    /// </summary>
    void LoadActorAsset_bw(int actor)
    {
        if (actor > 0)
        {
            if (_LoadedActorList == null)
            {
                _LoadedActorList = new List<int>();
            }

            if (!_LoadedActorList.Contains(actor))
            {
                LoadActorAssetParse_bw(actor);
            }
        }
    }

    /// <summary>
    /// Maps a career number to a Role row id: 0→1, 1→3, 2→2, 3→4. Any other value returns 0, which
    /// LoadRoleAssetsInBattle_bw treats as no role.
    /// </summary>
    int GainActorByCareer_bw(int career)
    {
        switch (career)
        {
            // 职业 0逍遥客1血骑士2锦衣师3秘奇使
            case 0:
                return 1;
            case 2:
                return 2;
            case 1:
                return 3;
            case 3:
                return 4;
            default: return 0;
        }
    }

    /// <summary>
    /// 获取大厅背景
    /// </summary>
    void GainCurMap_bw()
    {
        // Adds the current town's map straight to _AssetList as an Assets/Resources prefab path,
        // without the adders' path mapping or duplicate check. _AssetList must already exist.
        ExlRow_bw exlRow = ExlDataMgr.Towns.GetRowByIndex(Game._CurGameCityID);
        string useMap = string.Empty;
        if (exlRow != null)
        {
            // The direct cast requires the UseMap field to hold a string or null.
            string useMapName = (string)exlRow.GetRowField(ExlField_Towns.UseMap);
            if (!CheckAssetIsEmpty_bw(useMapName))
            {
                useMap = "Assets/Resources/" + useMapName + ".prefab";

                _AssetList.Add(useMap);
            }
        }
    }

    /// <summary>
    /// 其他的比较大的资源采用写死的地址加载
    /// </summary>
    void GainOtherHallAsset_bw()
    {
        // Five fixed paths are appended without duplicate checks or path mapping, so, as with
        // GainCurMap_bw, _AssetList must already exist.
        string quare1 = "Assets/Resources/SpecialEffect/UI/t_ui_quest_01.asset";
        string quare2 = "Assets/Resources/SpecialEffect/UI/t_ui_quest_02.asset";
        string emoj2 = "Assets/Resources/SpecialEffect/Scene/t_secne_39.asset";
        string emoj3 = "Assets/Resources/SpecialEffect/Scene/t_secne_40.asset";
        string emoj4 = "Assets/Resources/SpecialEffect/Scene/t_secne_41.asset";
        _AssetList.Add(quare1);
        _AssetList.Add(quare2);
        _AssetList.Add(emoj3);
        _AssetList.Add(emoj2);
        _AssetList.Add(emoj4);
    }

    /// <summary>
    /// 获取大厅NPC
    /// </summary>
    void GainHallNPC_bw()
    {
        // Scans NPC rows by position rather than by id and queues both cartoon models of each NPC
        // in the current city. An NPC whose ID is 0 or below ends the whole scan, so NPCs in later
        // rows are not collected. An NPC missing either model is skipped and the scan continues.
        for (int i = 0; i < ExlDataMgr.NPC.GetRowCount(); i++)
        {
            ExlRow_bw exlRow = ExlDataMgr.NPC.GetRowByNum(i);
            int _mapId = (int)exlRow.GetRowField(ExlField_Npc.Towns);
            if (_mapId == Game._CurGameCityID)
            {
                int _npcId = (int)exlRow.GetRowField(ExlField_Npc.ID);
                if (_npcId <= 0)
                {
                    return;
                }
                string npcLevelModel =(string)exlRow.GetRowField(ExlField_Npc.Cartoon_1);
                string npcNormalModel = (string)exlRow.GetRowField(ExlField_Npc.Cartoon_2);
                if (CheckAssetIsEmpty_bw(npcLevelModel) || CheckAssetIsEmpty_bw(npcNormalModel))
                {
                    continue;
                }
                AddLoadAssetInfo_bw(npcLevelModel);
                AddLoadAssetInfo_bw(npcNormalModel);
            }

        }
    }
    
    /// <summary>
    /// Queues the door effect of each TownsDoor row leading out of MapID. Rows whose TownsID1
    /// differs are skipped, and so are rows whose TownsID2 equals MapID: a door from town 3 to town
    /// 5 is loaded for MapID 3, but a 3-to-3 row is not.
    /// </summary>
    void GetAssetTriggerList_bw(int MapID)
    {
        for (int i = 0; i < ExlDataMgr.TownsDoor.GetRowCount(); i++)
        {
            ExlRow_bw exlRow = ExlDataMgr.TownsDoor.GetRowByNum(i);
            int _mapId1 = (int)exlRow.GetRowField(ExlField_TownsDoor.TownsID1);
            int _mapId2 = (int)exlRow.GetRowField(ExlField_TownsDoor.TownsID2);
            if (MapID != _mapId1)
                continue;

            if (_mapId1 == MapID && _mapId2 == MapID)
                continue;

            string DoorEffect = (string)exlRow.GetRowField(ExlField_TownsDoor.DoorEffect);
            AddLoadAssetInfo_bw(DoorEffect);
        }
    }

    /// <summary>
    /// For one animation state such as "Run", reads the Cartoon fields Run_SE_01 to Run_SE_03 by
    /// name. It resolves each effect id in SpecialEffects and queues column 1 of that row as the
    /// asset name. Null fields and missing effect rows are skipped.
    /// </summary>
    void GainEffectActorNode_bw(int actor, string nodeName)
    {
        for (int i = 1, count = 3; i <= count; ++i)
        {
            object fild = ExlDataMgr.Cartoon.GetField(actor, nodeName + "_SE_0" + i);
            if (fild == null) continue;
            // (int) unboxes, so the field must hold a boxed int.
            ExlRow_bw speRow = ExlDataMgr.SpecialEffects.GetRowByIndex((int)fild);
            if (speRow != null)
            {
                string _result = (string)speRow.GetRowField(1);
                AddLoadAssetInfo_bw(_result);
            }
        }
    }

    /// <summary>
    /// 获取大厅人物动画
    /// </summary>
    void GainHallActorAllAnim_bw()
    {
        // Role rows 1 to 3 are built as pojos. For each one, its run and rest animations, their
        // effects, and its default body and weapon models are queued.
        for (int i = 1, count = 3; i <= count; ++i)
        {
            PlayerPojo_bw pojo = this.CreatePlayerPojo_bw(i);
            this.GainEffectActorNode_bw(pojo.B_Actor, "Run");
            this.GainEffectActorNode_bw(pojo.B_Actor, "Rest");
            ExlRow_bw exlRow = ExlDataMgr.Cartoon.GetRowByIndex(pojo.B_Actor);
            string rsFxAssetName = exlRow.GetRowField(ExlField_Cartoon.Run).ToString();
            string orRsFxAssetName = exlRow.GetRowField(ExlField_Cartoon.Rest).ToString();
            string model = pojo.Model_Body;
            string modelWeapon = pojo.Model_Weapon;
            AddLoadAssetInfo_bw(rsFxAssetName);
            AddLoadAssetInfo_bw(orRsFxAssetName);
            AddLoadAssetInfo_bw(model);
            AddLoadAssetInfo_bw(modelWeapon);
        }
    }

    /// <summary>
    /// Queues the local player's equipped weapon, plus either the fashion avatar or, when that
    /// avatar string is empty, the body avatar. Empty strings passed to AddLoadAssetInfo_bw are
    /// ignored, so a missing slot adds nothing.
    /// </summary>
    void GainRoleWeaponRoleBody_bw()
    {
        string weaponAsset = string.Empty;
        string bodyAsset = string.Empty;
        string fashionAsset = string.Empty;

        ClientItem weaponItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        if ((weaponItem != null) && (weaponItem.Const != null))
        {
            weaponAsset = weaponItem.Const.GetEquipAvatar_bw();
        }

        ClientItem bodyItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
        if ((bodyItem != null) && (bodyItem.Const != null))
        {
            bodyAsset = bodyItem.Const.GetEquipAvatar_bw();
        }

        ClientItem fashionItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
        if ((fashionItem != null) && (fashionItem.Const != null))
        {
            fashionAsset = fashionItem.Const.GetEquipAvatar_bw();
        }

        // Fashion wins over body only when it produced a non-empty avatar name.
        // LoadRoleEquipment_bw instead decides by whether the fashion item and its Const exist.
        if (!string.IsNullOrEmpty(fashionAsset))
        {
            AddLoadAssetInfo_bw(fashionAsset);
        }
        else
        {
            AddLoadAssetInfo_bw(bodyAsset);
        }

        AddLoadAssetInfo_bw(weaponAsset);
    }

    /// <summary>
    /// 创建Pojo对象
    /// </summary>
    /// <returns></returns>
    PlayerPojo_bw CreatePlayerPojo_bw(int id)
    {
        // Returns null when id is 0 or below, the Role table is absent or the row is missing;
        // otherwise it returns a pojo configured from that Role row.
        if ((id > 0) && (ExlDataMgr.Role != null))
        {
            ExlRow_bw exlRow = ExlDataMgr.Role.GetRowByIndex(id);
            if (exlRow != null)
            {
                PlayerPojo_bw pojo = new PlayerPojo_bw();

                pojo.LoadConfig_bw(ExlDataMgr.Role, exlRow);

                return pojo;
            }
        }
        return null;
    }

    /// <summary>
    /// Treats null, "" and the literal "0" as empty; each of these makes AddLoadAssetInfo_bw skip
    /// the value.
    /// </summary>
    bool CheckAssetIsEmpty_bw(string asset)
    {
        if (asset == null || asset == string.Empty || asset == "0")
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 检测资源列表
    /// </summary>
    void CheckAssetInfoList_bw()
    {
        // Leaves _AssetList as an existing, empty list whether or not it was created before.
        if (_AssetList == null)
        {
            _AssetList = new List<string>();
        }
        else
        {
            _AssetList.Clear();
        }
    }

    /// <summary>
    /// Collects a bullet row's flight, hit and end effects, and follows Next_Emitter back into
    /// LoadAssetEmitter_bw. It then reads Buff_1 to Buff_3 in order until one equals 10000, and
    /// only in that case loads the effect id held in Buff_1_2.
    /// </summary>
    void LoadAssetBullet_bw(int bullet)
    {
        if(bullet > 0)
        {
            int buffValue = 0;
            int buffIndex_INT = 0;
            int rowIndex = bullet;

            int rowFieldIndex = 0;

            ExlRow_bw exlRow = ExlDataMgr.SkBullets.GetRowByIndex(rowIndex);

            if((exlRow != null) && (exlRow.GetRowField(ExlField_SkBullets.Effect_Id) != null))
            {
                rowFieldIndex = ExlField_SkBullets.Effect_Id;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if((exlRow != null) && (exlRow.GetRowField(ExlField_SkBullets.BeHitEff) !=null))
            {
                rowFieldIndex = ExlField_SkBullets.BeHitEff;

                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if((exlRow != null) && (exlRow.GetRowField(ExlField_SkBullets.EndEff) != null))
            {
                rowFieldIndex = ExlField_SkBullets.EndEff;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }


            if((exlRow != null) && (exlRow.GetRowField(ExlField_SkBullets.Next_Emitter) != null))
            {
                rowFieldIndex = ExlField_SkBullets.Next_Emitter;
                LoadAssetEmitter_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            // buffIndex_INT starts at 0, so Buff_1 is read whenever present, and each later slot
            // is read only while the last index read is not 10000. Trace: Buff_1 = 5, Buff_2 =
            // 10000, Buff_3 = 7 stops after Buff_2, and the final check loads the effect in
            // Buff_1_2. Each slot reads its value from Buff_1_2.
            if( (buffIndex_INT != 10000) && (exlRow != null) && (exlRow.GetRowField(ExlField_SkBullets.Buff_1) != null) )
            {
                rowFieldIndex = ExlField_SkBullets.Buff_1;

                buffIndex_INT = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());

                if(exlRow.GetRowField(ExlField_SkBullets.Buff_1_2) != null)
                {
                    rowFieldIndex = ExlField_SkBullets.Buff_1_2;
                    buffValue = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());
                }
            }

            if ((buffIndex_INT != 10000) && (exlRow != null) && (exlRow.GetRowField(ExlField_SkBullets.Buff_2) != null))
            {
                rowFieldIndex = ExlField_SkBullets.Buff_2;

                buffIndex_INT = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());

                if (exlRow.GetRowField(ExlField_SkBullets.Buff_1_2) != null)
                {
                    rowFieldIndex = ExlField_SkBullets.Buff_1_2;
                    buffValue = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());
                }
            }

            if ((buffIndex_INT != 10000) && (exlRow != null) && (exlRow.GetRowField(ExlField_SkBullets.Buff_3) != null))
            {
                rowFieldIndex = ExlField_SkBullets.Buff_3;

                buffIndex_INT = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());

                if (exlRow.GetRowField(ExlField_SkBullets.Buff_1_2) != null)
                {
                    rowFieldIndex = ExlField_SkBullets.Buff_1_2;
                    buffValue = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());
                }
            }

            // If Buff_1_2 is missing, buffValue stays 0 and LoadAssetOfEffect_bw ignores it.
            if (10000 == buffIndex_INT)
            {
                LoadAssetOfEffect_bw(buffValue);
            }
        }
    }

    /// <summary>
    /// Collects a SkInit skill row's end effect and emitter chain, then loads the effect in
    /// Buff_1_2 when Buff_1 is 10000. These fields are parsed without null checks, so each must be
    /// present in the row.
    /// </summary>
    void LoadAssetSkill_bw(int skill)
    {
        if(skill > 0)
        {
            int buffValue = 0;
            int buffIndex_INT = 0;
            int rowIndex = skill;

            int rowFieldIndex = 0;

            ExlRow_bw exlRow = ExlDataMgr.SkInit.GetRowByIndex(rowIndex);

            if(exlRow != null)
            {
                rowFieldIndex = ExlField_SkInit.EndEffect;
                LoadAssetOfEffect_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));

                rowFieldIndex = ExlField_SkInit.Sk_Emitters;
                LoadAssetEmitter_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            // buffIndex_INT is still 0 here, so only exlRow decides whether Buff_1 is read.
            if( (buffIndex_INT != 10000) && (exlRow != null) )
            {
                rowFieldIndex = ExlField_SkInit.Buff_1;
                buffIndex_INT = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());

                rowFieldIndex = ExlField_SkInit.Buff_1_2;
                buffValue = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if(10000 == buffIndex_INT)
            {
                LoadAssetOfEffect_bw(buffValue);
            }
        }
    }

    /// <summary>
    /// Parses a ';'-separated id list and collects each skill; the 0 entries produced by empty
    /// segments are ignored by LoadAssetSkill_bw.
    /// </summary>
    void LoadAssetSkillList_bw(string skillIds)
    {
        if(skillIds != null)
        {
            int[] skillList = ParseIdToInt_bw(skillIds);
            if(skillList != null)
            {
                foreach(int skill in skillList)
                {
                    LoadAssetSkill_bw(skill);
                }
            }
        }
    }

    /// <summary>
    /// Collects both bullets of an SkEmitters row. Emitters and bullets call each other through
    /// Next_Emitter, so one emitter id can pull in a chain of bullets and emitters.
    /// </summary>
    void LoadAssetEmitter_bw(int emitter)
    {
        if(emitter > 0)
        {
            int rowIndex = emitter;
            int rowFieldIndex = 0;
            ExlRow_bw exlRow = ExlDataMgr.SkEmitters.GetRowByIndex(rowIndex);

            if((exlRow != null) && (exlRow.GetRowField(ExlField_SkEmitters.Bullet_1) != null))
            {
                rowFieldIndex = ExlField_SkEmitters.Bullet_1;

                LoadAssetBullet_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if((exlRow != null) && (exlRow.GetRowField(ExlField_SkEmitters.Bullet_2) != null))
            {
                rowFieldIndex = ExlField_SkEmitters.Bullet_2;

                LoadAssetBullet_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }           
        }
    }

    /// <summary>
    /// Resolves a BaseAtt row to its emitter and collects that emitter's chain.
    /// </summary>
    void LoadAssetAttack_bw(int attack)
    {
        if(attack > 0)
        {
            int rowIndex = attack;
            int rowFieldIndex = 0;
            ExlRow_bw exlRow = ExlDataMgr.BaseAtt.GetRowByIndex(rowIndex);

            if((exlRow != null) && (exlRow.GetRowField(ExlField_BaseAtt.Sk_Emitters) != null))
            {
                rowFieldIndex = ExlField_BaseAtt.Sk_Emitters;

                LoadAssetEmitter_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }
        }
    }

    /// <summary>
    /// Parses the id list the same way as LoadAssetSkillList_bw and feeds each id to
    /// LoadAssetAttack_bw.
    /// </summary>
    void LoadAssetAttackList_bw(string attackIds)
    {
        if (attackIds != null)
        {
            int[] attackList = ParseIdToInt_bw(attackIds);
            if (attackList != null)
            {
                foreach (int attack in  attackList)
                {
                    LoadAssetAttack_bw(attack);
                }
            }
        }
    }

    /// <summary>
    /// Looks up the Beast row for the given id (callers pass the pet's petLevel) and parses its
    /// Resource actor directly through LoadActorAssetParse_bw.
    /// </summary>
    void LoadBeastAssets_bw(int beastId)
    {
        ExlRow_bw row = ExlDataMgr.Beast.GetRowByIndex(beastId);
        if (row != null && row.GetRowField(ExlField_Beast.Resource) != null)
        {
            int beastRes = int.Parse(row.GetRowField(ExlField_Beast.Resource).ToString());
            LoadActorAssetParse_bw(beastRes);
        }
    }

    /// <summary>
    /// Builds and submits the asset list for the next step. If a movie is pending, it collects the
    /// map and movie assets and downloads them with the movie callback. Otherwise it collects by
    /// Game.NextScene: battle assets by BattleType, hall assets for gamecity, or, for any other
    /// scene, it starts the scene-load coroutine at once. After each of these three branches it
    /// counts the list and submits it with the hall callback, which starts loading Game.NextScene.
    /// </summary>
    void LoadAssetInfo_bw()
    {
        if (_AssetList != null)
        {
            _AssetList.Clear();
        }

        if (Game._NeedToPlayMovie && !Game._StopPlayMovie)
        {
            LoadMapAsset_bw();
            LoadAssetMovie_bw();

            // LoadAssetMovieCallBack_bw sets _StopPlayMovie, so a later call here made while that
            // flag is still set skips this branch.
            Global.Instance.BundleManagerN.DownLoad(_AssetList, LoadAssetMovieCallBack_bw, null, false, true);
        }
        else
        {
            // The scene name is compared lower-cased, so "BattleScene" and "battlescene" both
            // match.
            string nextSceneArg = Game.NextScene.ToLower();
            if (nextSceneArg == "battlescene")
            {
                _BLoadAssetEnd = false;

                // BattleType 0 and 4 load single-player PVE, 1 loads multi-player PVE, and 2, 3
                // and 5 load player fights. Any other type collects only the map below.
                if ((Game.CurSceneAttrInfo.BattleType == 0) || (Game.CurSceneAttrInfo.BattleType == 4))
                {
                    LoadAssetSinglePVE_bw();
                }
                else if (Game.CurSceneAttrInfo.BattleType == 1)
                {
                    LoadAssetMorePVE_bw();
                }
                else if ((Game.CurSceneAttrInfo.BattleType == 2) || (Game.CurSceneAttrInfo.BattleType == 3) || (Game.CurSceneAttrInfo.BattleType == 5))
                {
                    LoadAssetFightWithPlayer_bw();
                }

                // The map is collected after the combat assets, whatever the battle type.
                LoadMapAsset_bw();
            }
            else if (nextSceneArg == "gamecity")
            {
                // CheckAssetInfoList_bw must run first, because GainCurMap_bw and
                // GainOtherHallAsset_bw append to _AssetList without creating it.
                CheckAssetInfoList_bw();
                GainHallNPC_bw();
                GainOtherHallAsset_bw();
                GainCurMap_bw();
                GainRoleWeaponRoleBody_bw();
                GainHallActorAllAnim_bw();
                GetAssetTriggerList_bw(Game._CurGameCityID);
                LoadBeastAssets_bw(Game.ClientRoleInfo.beast.petLevel);
            }
            else
            {
                // Scenes with no asset list start loading immediately through the Loading
                // coroutine; the download request below still runs after this branch.
                _BLoadingScene = true;
                StartCoroutine(Loading(Game.NextScene));
                _FJinDu = 0;
                if (_LoadingText != null)
                {
                    _LoadingText.text = Game.GetText(6310);
                }
            }

            // Re-arms the progress display for the download.
            _BLoadingScene = true;
            if (_AssetList != null)
                nTotalAsset = _AssetList.Count;

            Global.Instance.BundleManagerN.DownLoad(_AssetList, LoadAssetHallCallBack_bw, null, false, true);
        }
    }

    /// <summary>
    /// Refreshes the hint every five seconds and advances the progress bar while _BLoadingScene is
    /// true. With ResLoaderFlag 1, progress is simulated at 0.1 per frame until it passes 0.9,
    /// after which it is pinned at 1 and the flag is cleared, so from Start's 0.5 it reaches 1
    /// within a few frames. Otherwise the bar follows the bundle manager's download percent.
    /// </summary>
    void Update()
    {
        _RefeshIntroduceTime -= Time.deltaTime;
        if (_RefeshIntroduceTime <= 0)
        {
            LoadGameIntroduce_bw();
        }
        if (GameDataLoaderConfig_bw.ResLoaderFlag == 1)
        {
            if (_BLoadingScene)
            {
                if (_FJinDu <= 0.9f)
                {
                    _FJinDu += 0.1f;
                    _LoadingText.gameObject.SetActive(true);
                    _UIJingDu.sliderValue = _FJinDu;
                    _LoadingText.text = ExlDataMgr.GetText(9432) + ((int)(_FJinDu * 100)).ToString() + "%";
                }
                else
                {
                    _BLoadingScene = false;
                    _FJinDu = 1f;
                    _UIJingDu.sliderValue = _FJinDu;
                    _LoadingText.text = ExlDataMgr.GetText(9432) + ((int)(_FJinDu * 100)).ToString() + "%";
                }
            }
        }
        else
        {
            if (_BLoadingScene)
            {
                _LoadingText.gameObject.SetActive(true);
                // The label is written from the slider before the slider takes the new percent, so
                // the text shows the previous frame's value.
                _LoadingText.text = ExlDataMgr.GetText(9432) + ((int)(_UIJingDu.sliderValue * 100)).ToString() + "%";
                _UIJingDu.sliderValue = Global.Instance.BundleManagerN.GetDownLoadPercent();
            }
        }
    }

    /// <summary>
    /// Starts the asynchronous scene load, waits for it to finish, then unloads unused assets and
    /// forces a garbage collection. When Game.NextScene is empty it only does the cleanup. The
    /// guard tests Game.NextScene, while the scene loaded is the sceneName argument.
    /// </summary>
    IEnumerator Loading(string sceneName)
    {

        if (Game.NextScene != null && Game.NextScene != string.Empty)
        {
            _Async = Application.LoadLevelAsync(sceneName);
            yield return _Async;
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Starts the async scene load without waiting and without cleanup; both download callbacks use
    /// it. The guard tests Game.NextScene even when the movie callback passes "MovieScene".
    /// </summary>
    void LoadingNext(string sceneName)
    {
        if (Game.NextScene != null && Game.NextScene != string.Empty)
        {
            _Async = Application.LoadLevelAsync(sceneName);
        }
    }

    /// <summary>
    /// When the component is destroyed, it destroys its GameObject, releases unused assets and
    /// forces a collection.
    /// </summary>
    void OnDestroy()
    {
        Destroy(this.gameObject);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// Frees unused assets before the loading screen starts and shows the initial _FJinDu of 0 on
    /// the slider.
    /// </summary>
    void Awake()
    {
        Resources.UnloadUnusedAssets();

        System.GC.Collect();

        if (_UIJingDu != null)
        {
            _UIJingDu.sliderValue = _FJinDu;
        }
    }

    /// <summary>
    /// Order matters here. Bundles are released before the new list is built, and the flag and the
    /// 0.5 progress are set after LoadAssetInfo_bw, replacing values it wrote, such as the 0 set
    /// for direct scene loads.
    /// </summary>
    void Start()
    {
        Global.Instance.BundleManagerN.DestoryAllBundle(true);
        // 加载动态资源
        LoadAssetInfo_bw();
        LoadGameIntroduce_bw();
        _BLoadingScene = true;
        _FJinDu = 0.5f;
    }

    /// <summary>
    /// Runs when the non-movie download finishes: it stops the progress display, shows text 6310
    /// and starts loading Game.NextScene.
    /// </summary>
    void LoadAssetHallCallBack_bw(object userData)
    {
        _BLoadingScene = false;
        if (_LoadingText != null)
        {
            _LoadingText.text = Game.GetText(6310);
        }

        LoadingNext(Game.NextScene);
    }

    /// <summary>
    /// Runs when the movie download finishes: it marks the movie as handled in Game._StopPlayMovie
    /// and starts loading MovieScene.
    /// </summary>
    void LoadAssetMovieCallBack_bw(object userData)
    {
        _BLoadingScene = false;
        if (_LoadingText != null)
        {
            _LoadingText.text = Game.GetText(6310);
        }

        Game._StopPlayMovie = true;
        LoadingNext("MovieScene");
    }

    /// <summary>
    /// Queues the local player's weapon avatar and, if a fashion item with Const exists, its
    /// avatar; otherwise the body avatar. A fashion item whose avatar string is empty still blocks
    /// the body fallback here.
    /// </summary>
    void LoadRoleEquipment_bw()
    {
        ClientItem weaponItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.WEAPON);
        if ((weaponItem != null) && (weaponItem.Const != null))
        {
            AddLoadAssetInfo_bw(weaponItem.Const.GetEquipAvatar_bw());
        }

        ClientItem fashionItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.FASHION);
        if ((fashionItem != null) && (fashionItem.Const != null))
        {
            AddLoadAssetInfo_bw(fashionItem.Const.GetEquipAvatar_bw());
        }
        else
        {
            ClientItem bodyItem = Game.StockTake.GetPlayerEquipmentBag_bw().GetItemBySlotID_bw(ExlField_GameEquipSlot.BODY);
            if ((bodyItem != null) && (bodyItem.Const != null))
            {
                AddLoadAssetInfo_bw(bodyItem.Const.GetEquipAvatar_bw());
            }
        }
    }

    /// <summary>
    /// Returns the Avatars name of a GameEquip row, or null when the id is 0 or below, the table is
    /// absent, or the row or field is missing.
    /// </summary>
    public string GetEquipName_bw(int equipId)
    {
        if ((equipId > 0) && (ExlDataMgr.GameEquip != null))
        {
            ExlRow_bw exlRow = ExlDataMgr.GameEquip.GetRowByIndex(equipId);
            if ((exlRow != null) && (exlRow.GetRowField(ExlField_GameEquip.Avatars) != null))
            {
                return exlRow.GetRowField(ExlField_GameEquip.Avatars).ToString();
            }
        }
        return null;
    }

    /// <summary>
    /// Handles per-player equipment by item id: fashion replaces body when its id is positive, and
    /// the weapon is added independently. A null name from GetEquipName_bw is skipped by
    /// AddLoadAssetInfo_bw.
    /// </summary>
    void LoadAssetEquipment_bw(int body, int swepon, int fashion)
    {
        if (fashion > 0)
        {
            AddLoadAssetInfo_bw(GetEquipName_bw(fashion));
        }
        else if (body > 0)
        {
            AddLoadAssetInfo_bw(GetEquipName_bw(body));
        }

        if (swepon > 0)
        {
            AddLoadAssetInfo_bw(GetEquipName_bw(swepon));
        }
    }

    /// <summary>
    /// Collects a role's battle assets from its career: the Role row chosen by
    /// GainActorByCareer_bw, then its cartoon actor, basic attack and skill id lists, and its
    /// default weapon and body models.
    /// </summary>
    void LoadRoleAssetsInBattle_bw(int career)
    {
        int resId = GainActorByCareer_bw(career);

        if (resId > 0)
        {
            int rowIndex = resId;
            int rowFieldIndex = 0;
            ExlRow_bw exlRow = ExlDataMgr.Role.GetRowByIndex(rowIndex);

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Role.Cartoon) != null))
            {
                rowFieldIndex = ExlField_Role.Cartoon;

                LoadActorAsset_bw(int.Parse(exlRow.GetRowField(rowFieldIndex).ToString()));
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Role.R_Attack) != null))
            {
                rowFieldIndex = ExlField_Role.R_Attack;

                LoadAssetAttackList_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Role.R_Skill) != null))
            {
                rowFieldIndex = ExlField_Role.R_Skill;

                LoadAssetSkillList_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Role.Model_Weapon) != null))
            {
                rowFieldIndex = ExlField_Role.Model_Weapon;

                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }

            if ((exlRow != null) && (exlRow.GetRowField(ExlField_Role.Model_Body) != null))
            {
                rowFieldIndex = ExlField_Role.Model_Body;

                AddLoadAssetInfo_bw(exlRow.GetRowField(rowFieldIndex).ToString());
            }
        }
    }

    /// <summary>
    /// Handles player fights. BattleType 3 and 5 also collect the local player's role, equipment
    /// and beast, and each of types 2, 3 and 5 collects every entry of Game.PlayerInfoList.
    /// </summary>
    void LoadAssetFightWithPlayer_bw()
    {
        if ((Game.CurSceneAttrInfo.BattleType == 3) || (Game.CurSceneAttrInfo.BattleType == 5))
        {
            LoadRoleAssetsInBattle_bw(Game.ClientRoleInfo.profession);

            LoadRoleEquipment_bw();

            LoadBeastAssets_bw(Game.ClientRoleInfo.beast.petLevel);
        }

        if (Game.PlayerInfoList != null && Game.PlayerInfoList.Count > 0)
        {
            foreach (socket_struct.StructPlayerInfo playerInfo in Game.PlayerInfoList)
            {
                if (playerInfo != null)
                {
                    LoadRoleAssetsInBattle_bw(playerInfo.profession);
                    LoadAssetEquipment_bw((int)playerInfo.body, (int)playerInfo.weapon, (int)playerInfo.fashion_id);
                    LoadBeastAssets_bw(playerInfo.beast.petLevel);
                }
            }
        }
    }

    /// <summary>
    /// Multi-player PVE collects each listed player's role, equipment and beast, then the copy's
    /// monsters, cargo and emitters, cargo row 100 and the battle-ready asset. Unlike
    /// LoadAssetSinglePVE_bw, it does not collect the local role separately.
    /// </summary>
    void LoadAssetMorePVE_bw()
    {
        if (Game.PlayerInfoList != null && Game.PlayerInfoList.Count > 0)
        {
            foreach (socket_struct.StructPlayerInfo playerInfo in Game.PlayerInfoList)
            {
                if (playerInfo != null)
                {
                    LoadRoleAssetsInBattle_bw(playerInfo.profession);
                    LoadAssetEquipment_bw((int)playerInfo.body, (int)playerInfo.weapon, (int)playerInfo.fashion_id);
                    LoadBeastAssets_bw(playerInfo.beast.petLevel);
                }
            }
        }

        // 加载数据库怪物列表
        LoadAssetOfMonster_bw();

        // Cargo row 100 is collected in both PVE paths, in addition to the copy's own cargo list.
        LoadAssetOfCross_bw(100);

        LoadAssetPrepare_bw();
    }

    /// <summary>
    /// Collects assets for the movie tied to the current scene ID. Event type 1 queues a
    /// SpecialEffects asset, 3 queues a Cargo row's clothes and actor, 5 queues an effect chosen by
    /// the player's profession, and 2 adds nothing. A movie id of -1 skips everything.
    /// </summary>
    void LoadAssetMovie_bw()
    {
        int movieID = MovieSceneCtrl.GetMovieID(1, Game.CurSceneAttrInfo.ID);

        if (movieID != -1)
        {
            List<ExlRow_bw> list = new List<ExlRow_bw>();

            MovieSceneCtrl.GetAllMovie(movieID, list);

            foreach (ExlRow_bw exlRow in list)
            {
                // (int) unboxes, so the Event field must hold a boxed int.
                int eventType = (int)exlRow.GetRowField(ExlField_Movie.Event);
                if (eventType == 1)
                {//特效
                    int rowFieldIndex = ExlField_Movie.Event_1;
                    int nextTableIndex = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());
                    ExlRow_bw nextRow = ExlDataMgr.SpecialEffects.GetRowByIndex(nextTableIndex);

                    {
                        int curNextTableIndex = 0;
                        if ((nextRow != null) && (nextRow.GetRowField(ExlField_SpecialEffects.Name) != null))
                        {
                            string pathName = nextRow.GetRowField(ExlField_SpecialEffects.Name).ToString();
                            AddLoadAssetInfo_bw(pathName);
                        }
                    }
                }
                else if (eventType == 2)
                {//人物动作,不加载资源

                }
                else if (eventType == 3)
                {//怪物动作
                    int rowFieldIndex = ExlField_Movie.Event_1;
                    int nextTableIndex = int.Parse(exlRow.GetRowField(rowFieldIndex).ToString());
                    // Index 0 passes this check, so cargo row 0 is looked up as well.
                    if (nextTableIndex >= 0)
                    {
                        ExlRow_bw nextRow = ExlDataMgr.Cargo.GetRowByIndex(nextTableIndex);
                        if (nextRow != null)
                        {
                            // career receives the CartoonModel value and is used as an actor id.
                            // It stays -1 when that field is missing, so no actor is loaded.
                            int career = -1;
                            {
                                int curNextTableIndex = 0;
                                if (nextRow.GetRowField(ExlField_Cargo.CartoonModel) != null)
                                {
                                    curNextTableIndex = ExlField_Cargo.CartoonModel;
                                    career = int.Parse(nextRow.GetRowField(curNextTableIndex).ToString());
                                }
                                if (nextRow.GetRowField(ExlField_Cargo.Clothes_1) != null)
                                {
                                    curNextTableIndex = ExlField_Cargo.Clothes_1;
                                    AddLoadAssetInfo_bw(nextRow.GetRowField(curNextTableIndex).ToString());
                                }
                                if (nextRow.GetRowField(ExlField_Cargo.Clothes_2) != null)
                                {
                                    curNextTableIndex = ExlField_Cargo.Clothes_2;
                                    AddLoadAssetInfo_bw(nextRow.GetRowField(curNextTableIndex).ToString());
                                }

                                if (career > 0)
                                {
                                    if (ExlDataMgr.Cartoon != null)
                                    {
                                        LoadActorAsset_bw(career);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (eventType == 5)
                {
                    int rowFieldIndex = ExlField_Movie.Event_1;
                    var occStr = exlRow.GetRowField(rowFieldIndex).ToString();
                    // Picks the effect id for the local player's profession; -1, returned when no
                    // entry matches, skips this event.
                    int seFxIndex = ParseOccupationStr(occStr);
                    if (seFxIndex == -1) continue;
                    
                   
                    ExlRow_bw nextRow = ExlDataMgr.SpecialEffects.GetRowByIndex(seFxIndex);

                    EasyMotion2D.SpriteAnimationClip _Animation = null;

                    string nextTablePath = nextRow.GetRowField(ExlField_SpecialEffects.Name).ToString();

                    // Appended directly, with path mapping but no duplicate check, so _AssetList
                    // must already exist at this point.
                    _AssetList.Add(BundleDownLoadControl.GetDownLoadAssetPath(nextTablePath));
                }
            }
        }
    }

    /// <summary>
    /// Parses "job:value" pairs separated by ';' and returns the value for the local player's
    /// profession: "1:200;2:300" with profession 2 returns 300. No match returns -1, and a pair
    /// without ':' or with a non-numeric part throws.
    /// </summary>
    int ParseOccupationStr(string s)
    {
        int res = -1;
        string[] arrOccs = s.Split(';');
        if (arrOccs!= null)
        {
            foreach(string occ in arrOccs)
            {
                string[] arr1 = occ.Split(':');
                int jobId = int.Parse(arr1[0]);
                if (Game.ClientRoleInfo.profession == jobId)
                {
                    res = int.Parse(arr1[1]);
                    break;
                }
            }
        }
        return res;
    }

    /// <summary>
    /// Single-player PVE collects the local player's role, beast and equipment, then the copy's
    /// monsters, cargo and emitters, cargo row 100 and the battle-ready asset.
    /// </summary>
    void LoadAssetSinglePVE_bw()
    {
        LoadRoleAssetsInBattle_bw(Game.ClientRoleInfo.profession);
        LoadBeastAssets_bw(Game.ClientRoleInfo.beast.petLevel);
        LoadRoleEquipment_bw();

        // 加载怪物数据
        LoadAssetOfMonster_bw();

        LoadAssetOfCross_bw(100);

        LoadAssetPrepare_bw();
    }

    /// <summary>
    /// Queues the asset named by BattlePlayReady_bw._battleReadyName; both PVE paths call this
    /// last.
    /// </summary>
    void LoadAssetPrepare_bw()
    {
        AddLoadAssetInfo_bw(BattlePlayReady_bw._battleReadyName);
    }
}

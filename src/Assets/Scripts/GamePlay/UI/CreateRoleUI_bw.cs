/*
 * Drives the role-creation screen. Choosing a profession button loads that profession's config and
 * textures, which are cached per profession and per texture name. It then fills the avatar, name
 * image, description, stat bars and voice clip. The create button checks the typed name before
 * sending a create-role request. OnEnable wires the first four buttons to call
 * OnChooseProfession_bw with their index and subscribes to the game's role-list event, which
 * OnDisable removes. _OldProfession holds the current selection and is read by the random-name,
 * stat-bar and create steps.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class CreateRoleUI_bw : UITweenPosition
{
    //是否可见
    public bool Visible
    {
        get { return gameObject.active; }
        set { gameObject.SetActiveRecursively(value); }
    }
    //玩家模型列表
    private Dictionary<int, PlayerPojo_bw> m_MPlayerList;
    //纹理列表
    private Dictionary<string, Texture> _TextureList;
    //速度
    public UISprite[] _SpeedLevel;
    //射程
    public UISprite[] _RangeLevel;
    //防御
    public UISprite[] _DefenseLevel;
    //伤害
    public UISprite[] _HurtLevel;
    //整体panel
    public PanelController_bw _TotalPanel;
    //声音在职业名称上
    public AudioSource _Speak;
    //高资源音频数组
    public AudioClip[] _ProfessionClip;
    //原来职业
    private int _OldProfession;
    //职业介绍
    public UILabel _Profession_desc_lable;
    //头像
    public UITexture _Avatar;
    //输入框
    public UILabel _InputData;
    //纹理名称
    public UITexture _TextureName;
    //球型图标
    public UIRadioScaleButton[] _ChooseProfession;
    //职业星级颜色
    public Color[] _ProfessionLevelColor;
    //角色文本颜色
    public Color[] _ProfessionColor;
    // 输入框
    public UIInput _input;
    // 默认字体
    public UILabel _defaultText;

    //通过职业获得玩家模型
    public PlayerPojo_bw GetMPlayer_bw(int profession)
    {
        // Negative professions return null without touching the cache. A found profession is
        // cached, so its table row is read and LoadConfig_bw runs only once per profession. A
        // missing Role table or row returns null and caches nothing, so a later call tries again.
        if (profession >= 0)
        {
            //如果模型存在该职业
            if (m_MPlayerList != null && m_MPlayerList.ContainsKey(profession))
            {
                return m_MPlayerList[profession];
            }
            //赋值
            if (ExlDataMgr.Role != null)
            {
                int playerId = PlayerPojo_bw.GetPlayerByOccupation(profession);
                ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(playerId);
                if (row != null)
                {
                    PlayerPojo_bw player = new PlayerPojo_bw();
                    player.LoadConfig_bw(ExlDataMgr.Role, row);
                    if (m_MPlayerList == null)
                    {
                        m_MPlayerList = new Dictionary<int, PlayerPojo_bw>();
                    }
                    m_MPlayerList.Add(profession, player);
                    return player;

                }
            }
        }
        return null;
    }
    //通过纹理名称获取纹理
    public Texture GetTexture_bw(string name)
    {
        // Null or empty names return null. Loaded textures are cached by name, but a failed
        // Resources.Load is not cached, so each later call for that name loads again.
        if (!string.IsNullOrEmpty(name))
        {
            if (_TextureList != null)
            {
                if (_TextureList.ContainsKey(name))
                {
                    return _TextureList[name];
                }
            }
            Texture tex = (Texture)Resources.Load(name);
            if (tex != null)
            {
                if (_TextureList == null)
                {
                    _TextureList = new Dictionary<string, Texture>();
                }
                _TextureList.Add(name, tex);
                return tex;
            }
        }
        return null;
    }
    //获得职业标签
    public string GetOccupationLabel_bw(int occupation)
    {
        // Occupations 0 and 1 both draw from the male name column and 2 from the female column;
        // any other value gives an empty string.
        if (occupation == 0) //男剑士
        {
            return GetIndexLabel_bw(0);
        }
        else if (occupation == 1) //男射手
        {    
            return GetIndexLabel_bw(0);
        }
        else if (occupation == 2)//女魔法师
        {
            return GetIndexLabel_bw(1);
        }
        return string.Empty;
    }
    //设置职业等级
    public void SetLevel_bw(UISprite[] spriteList, int level)
    {
        // Shows the first level sprites and hides the rest, all tinted with the current
        // profession's colour. For example, level 3 over five sprites shows indexes 0 to 2 and
        // hides 3 and 4, and a negative level hides all of them. _OldProfession must be a valid
        // index into _ProfessionLevelColor.
        if (level < 0)
        {
            level = 0;
        }
        if (spriteList != null)
        {
            for (int i = 0; i < spriteList.Length; i++)
            {
                UISprite sprite = spriteList[i];
                if (sprite != null)
                {
                    sprite.color = _ProfessionLevelColor[_OldProfession];
                    if ( i < level)
                    {
                        sprite.gameObject.SetActiveRecursively(true);
                    }
                    else
                    {
                        sprite.gameObject.SetActiveRecursively(false);
                    }
                }
            }
        }
    }
    //初始化玩家模型列表
    public void InitMPlayerList_bw()
    {
        // Walks indexes 0 to the button count minus one, filling both caches with each
        // profession's config and its two create-screen textures before any selection is made.
        if (_ChooseProfession != null)
        {
            for (int i = 0; i < _ChooseProfession.Length; i++)
            {
                PlayerPojo_bw player = GetMPlayer_bw(i);
                if (player != null)
                {
                    //加载纹理
                    GetTexture_bw(player.Create_NameTex);
                    GetTexture_bw(player.Create_Tex);
                }
            }
        }
    }
    //按下随机按钮显示随机名称
    private void OnRandomName_bw()
    {
        // Fills a name only when the current profession has config; an occupation outside 0 to 2
        // writes an empty string.
        PlayerPojo_bw player = GetMPlayer_bw(_OldProfession);
        if (player != null)
        {
            _InputData.text = GetOccupationLabel_bw(_OldProfession);
        }
    }
    //根据性别获得名称
    public string GetIndexLabel_bw(int sex)
    {
        // Picks one random RoleName row and joins its LastName with BoyName when sex is 0, or with
        // GirlName otherwise. A null field adds nothing, so a row with a last name but no girl
        // name yields the last name alone. A new System.Random is built on each call.
        if (ExlDataMgr.RoleName != null && ExlDataMgr.RoleName.GetRowCount() > 0)
        {
            int randNum = new System.Random().Next(0,ExlDataMgr.RoleName.GetRowCount());
            ExlRow_bw row = ExlDataMgr.RoleName.GetRowByIndex(randNum);
            if (row != null)
            {
                string result = string.Empty;
                string newresult = string.Empty;
                if (row.GetRowField(ExlField_RoleName.LastName) != null)
                {
                    result = row.GetRowField(ExlField_RoleName.LastName).ToString();
                }
                if(sex == 0 && row.GetRowField(ExlField_RoleName.BoyName) != null)
                {
                    newresult =row.GetRowField(ExlField_RoleName.BoyName).ToString();
                }
                else if (sex != 0 && row.GetRowField(ExlField_RoleName.GirlName) != null)
                {
                    newresult = row.GetRowField(ExlField_RoleName.GirlName).ToString();
                }
                return result+newresult;
            }
        }
        return string.Empty;
    }

    // 选择职业
    void OnChooseProfession_bw(object data)
    {
        // data is the index the button was given in OnEnable; storing it first makes the stat
        // bars, random name and create request use this selection.
        _OldProfession = (int)data;
        PlayerPojo_bw player = GetMPlayer_bw(_OldProfession);
        if (player != null)
        {
            if (_TextureName != null)
            {
                // A material with the Unlit/Transparent Colored shader is created only when the
                // widget has none, and is reused afterwards; depth 13 keeps the name image above
                // the avatar at 11.
                if (_TextureName.material == null)
                {
                    Shader shader = Shader.Find("Unlit/Transparent Colored");
                    _TextureName.material = new Material(shader);
                }
                if (_TextureName.material != null)
                {
                    _TextureName.material.mainTexture = GetTexture_bw(player.Create_NameTex);
                }              
                _TextureName.MakePixelPerfect();
                _TextureName.depth = 13;
            }


            if (_Avatar != null)
            {
                if (_Avatar.material == null)
                {
                    Shader shader = Shader.Find("Unlit/Transparent Colored");
                    _Avatar.material = new Material(shader);
                }
                if (_Avatar.material != null)
                {
                    _Avatar.material.mainTexture = GetTexture_bw(player.Create_Tex);
                }
                _Avatar.MakePixelPerfect();
                _Avatar.depth = 11;
            }
            SetLevel_bw(_HurtLevel, player.Create_Hurt_Level);
            SetLevel_bw(_DefenseLevel, player.Create_Defense_Level);
            SetLevel_bw(_RangeLevel, player.Create_Range_Level);
            SetLevel_bw(_SpeedLevel, player.Create_Speed_Level);
        }
        // These lines run even when no config was found and index the colour and clip arrays
        // directly by the selection, so both arrays need an entry for every profession index; the
        // description falls back to empty.
        _Profession_desc_lable.color = _ProfessionColor[_OldProfession];
        _Profession_desc_lable.text = player != null ? player.Create_Text : string.Empty;
        _Speak.clip = _ProfessionClip[_OldProfession];
        // Once the "Music_Effect" preference reads "Off" the voice is muted; nothing here unmutes
        // it, and Play is called either way.
        string value = PlayerPrefs.GetString("Music_Effect");
        if (!string.IsNullOrEmpty(value) && value.Equals("Off"))
        {
            _Speak.mute = true;
        }
        _Speak.Play();
    }
    //更新角色列表
    void CreateRoleHandler(bool state)
    {
        // Saves the last list entry's role_id as "lastRoleId", so a non-null RoleDataList must
        // hold at least one entry.
        _TotalPanel.OnClickNextTweenColor_bw();
        if (Game.RoleDataList != null)
        {
            PlayerPrefs.SetInt("lastRoleId", (int)Game.RoleDataList[Game.RoleDataList.Count-1].role_id);
        }
    }
    //创建角色
    void OnCreateRole_bw()
    {
        // Checks stop at the first failure and show one prompt text by id: an empty name gives
        // 7007. A name with any character outside Chinese ideographs, ASCII letters and digits, or
        // longer than 100 characters, gives 7010.
        string name = _InputData.text;
        if (string.IsNullOrEmpty(name))
        {
            string mes = ExlDataMgr.GetText(7007);
            Game.MonitorPromptCenter_bw(0, mes, 2);
            return;
        }
        Regex regex_0 = new Regex("^[一-龥A-Za-z0-9]{1,100}$");
        Regex regex_1 = new Regex("[一-龥]");
        Regex regex_2 = new Regex("^[一-龥A-Za-z0-9]{1,5}$");
        Regex regex_3 = new Regex("^[A-Za-z]{1,8}$|^[0-9]{1,8}$|^[A-Za-z0-9]{1,8}$");

        if(!regex_0.IsMatch(name))
        {
            string mes = ExlDataMgr.GetText(7010);
            Game.MonitorPromptCenter_bw(0, mes, 2);
            return;
        }
        // A name containing any Chinese ideograph may be 1 to 5 allowed characters, so six
        // ideographs fail with 7008. A name with none must be 1 to 8 letters or digits:
        // "abcdefghi" fails with 7009 while "abc123" passes.
        if (regex_1.IsMatch(name))
        {
            if (!regex_2.IsMatch(name))
            {
                string mes = ExlDataMgr.GetText(7008);
                Game.MonitorPromptCenter_bw(0, mes, 2);
                return;
            }
        }
        else
        {
            if (!regex_3.IsMatch(name))
            {
                string mes = ExlDataMgr.GetText(7009);
                Game.MonitorPromptCenter_bw(0, mes, 2);
                return;
            }
        }
        int serverID = PlayerPrefs.GetInt("lastServerID");
        // The request carries only the selected profession index and the name.
        GameSendMsg.TransmitCreateRole_bw(_OldProfession,name);
    }
    // Use this for initialization
    void OnEnable()
    {
        Singleton<Game>.Instance.UpdateRoleListEvt += CreateRoleHandler;
        // The selection starts at 4, outside the four button indexes. Buttons 0 to 3 are told to
        // send their index to OnChooseProfession_bw on this object, so _ChooseProfession needs at
        // least four entries. Button 0 is then sent OnChooseButton as the initial choice.
        _OldProfession = 4;
        for (int i = 0; i < 4; i++)
        {
            _ChooseProfession[i].user_data = i;
            _ChooseProfession[i].user_data_recvs = new GameObject[1] { gameObject };
            _ChooseProfession[i].user_data_send_name = "OnChooseProfession_bw";   
        }
        _ChooseProfession[0].SendMessage("OnChooseButton", SendMessageOptions.DontRequireReceiver);
        _input.text = string.Empty;
        _defaultText.text = ExlDataMgr.GetText(GCGameText_bw.GC_Text_3254);
    }
    // 关闭的时候置空语音播放
    void OnDisable()
    {
        // Stopping and clearing the clip keeps the voice from playing on after the screen closes.
        // Removing the handler matches the subscription made in OnEnable.
        if(_Speak != null)
        {
            _Speak.Stop();
            _Speak.clip = null;
        }
        Singleton<Game>.Instance.UpdateRoleListEvt -= CreateRoleHandler;
    }
    //设置输入框投影
    void Update()
    {
        // The placeholder label is hidden while the input has focus or holds text, and is shown
        // only when the input is unfocused and empty.
        if (_input != null)
        {
            if (_input.selected)
            {
                _defaultText.gameObject.SetActive(false);
            }
            else if (_input.text != string.Empty)
            {
                _defaultText.gameObject.SetActive(false);
            }
            else
            {
                _defaultText.gameObject.SetActive(true);
            }
        }
    }   

}

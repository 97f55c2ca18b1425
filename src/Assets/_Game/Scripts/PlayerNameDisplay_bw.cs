/*
 * Keeps a name label, with up to three title sprites above it, pinned over an actor in the scene.
 * SetPlayerName fills in the sprites and text, reparents the object under ParentTransform, reads a
 * name offset from a data table through GetTargetPosition_bw and stores it in VPosition. Update
 * then reprojects the label from the actor's world position every frame while Working is true.
 * When the change flag is set and the actor's SessionId matches the client role id,
 * UpdateNameBoard_bw rebuilds the same sprites and text every 5 seconds. Label depth comes from
 * PlayerNameDepthControl according to the actor's y coordinate.
 */
using UnityEngine;

public class PlayerNameDisplay_bw : MonoBehaviour
{
    /// <summary>
    /// Name offset from GetTargetPosition_bw; it is fixed once per SetPlayerName call and reused
    /// every frame by Update.
    /// </summary>
    private Vector3 m_Vector;
    /// <summary>
    /// Backing field of PlayType: 2 selects the monster table in GetTargetPosition_bw, and any
    /// other value selects the role table.
    /// </summary>
    private int m_iPlayType;
    /// <summary>
    /// Actor being labelled; set in SetPlayerName and read by the positioning and refresh methods.
    /// </summary>
    private ActorObjectPojo_bw _PO;
    /// <summary>
    /// Set from the change argument of SetPlayerName; it gates both the title sprites and the
    /// 5-second refresh.
    /// </summary>
    private bool _IsMainRole= false;        //是否是主角
    private bool _IsShowLevel = false;      //是否显示等级

    /// <summary>
    /// Only y is used, holding the actor's last world y seen by SetTargetPosition. Because it
    /// starts at 0, an actor first placed at exactly y 0 gets no depth assigned until it moves.
    /// </summary>
    Vector3 oldVector = Vector3.zero;

    /// <summary>
    /// Read by Update each frame: true keeps the label following the actor and active, false
    /// deactivates it. Visible writes it.
    /// </summary>
    public bool Working = true;

    /// <summary>
    /// 场景中名字挂接节点
    /// </summary>
    public Transform ParentTransform;
    public UISprite UIRank;
    public UISprite UIVip;
    public UISprite UIKnight;
    public UILabel UIName;

    public Camera camera2d;

    public Camera camera;
    /// <summary>
    /// Maps rank 1, 2 or 3 to a sprite name; any other value yields an empty string, which the
    /// sprite layout treats as no rank icon.
    /// </summary>
    private string GetRankIcon(int rankNum)
    {
        if (rankNum == 1)
        {
            return "mingzhuan_1";
        }
        else if (rankNum == 2)
        {
            return "fengyun_1";
        }
        else if (rankNum == 3)
        {
            return "yangming_1";
        }
        return string.Empty;
    }
    /// <summary>
    /// Configures the label for po: color is the name color, levelDis adds the "Lv.N" prefix,
    /// change enables the title sprites, playType picks the offset table and show sets Visible.
    /// Only the flags are applied when UIName or po is null.
    /// </summary>
    public void SetPlayerName(ActorObjectPojo_bw po,Color color,bool levelDis,bool change,int playType, bool show=true)
    {
        _IsMainRole = change;
        _IsShowLevel = levelDis;
        PlayType = playType;
        // The refresh timer starts only for the client's own role; it first runs after 5 seconds,
        // then every 5 seconds.
        if (_IsMainRole && po != null && (po.SessionId == Game.ClientRoleInfo.role_id))
        {
           
            InvokeRepeating("UpdateNameBoard_bw", 5, 5);
        }

        if (UIName != null && po != null)
        {

            // Assigning transform.parent keeps the world scale and rotation, which changes the
            // local values, so they are saved here and restored after reparenting.
            Vector3 tmpScale = this.transform.localScale;
            Quaternion tmpRotation = this.transform.localRotation;
            this.transform.parent = ParentTransform;
            this.transform.localScale = tmpScale;
            this.transform.localRotation = tmpRotation;
             _PO = po;
            if (_IsMainRole)
            {  
                // Default sizes are reset every time, since some layouts below resize UIRank and
                // UIKnight.
                UIKnight.transform.localScale = new Vector3(130, 24, 1);
                UIVip.transform.localScale = new Vector3(127, 29, 1);
                UIRank.transform.localScale = new Vector3(135, 38, 1);
                string UIRankImgName = GetRankIcon(_PO._moveMgr.PlayerPojo.RankNum);
                string UIVipImgName = string.Empty;
                // The client's own role takes its VIP title from the live VIP manager; any other
                // actor uses the VIP table row at VIPLevel + 1.
                if (_IsMainRole && _PO.SessionId == Game.ClientRoleInfo.role_id)
                {
                    UIVipImgName = Game.VipMgr.Vip.TitleTex;
                }
                else
                {
                    ExlRow_bw row = ExlDataMgr.Vip.GetRowByIndex(_PO._moveMgr.PlayerPojo.VIPLevel + 1);
                    UIVipImgName = row.GetRowField(ExlField_Vip.Title_Tex).ToString();
                }
                // All three slots start hidden, and the branches below enable only the ones they
                // fill. A sprite name of "" or "0" counts as absent.
                UIVip.enabled = false;
                UIKnight.enabled = false;
                UIRank.enabled = false;
                string prestigeName = ExlField_Title.GetTexture(_PO._moveMgr.PlayerPojo.Prestige);
                // Without a rank icon, prestige goes into UIRank with VIP stacked on UIKnight at y
                // 40. With only a VIP title, VIP takes UIRank alone.
                if (UIRankImgName == string.Empty)
                {
                    if (prestigeName != string.Empty && prestigeName != "0")
                    {
                        UIRank.transform.localScale = new Vector3(130, 24, 1);
                        UIRank.spriteName = prestigeName;
                        UIRank.enabled = true;
                        if (UIVipImgName != string.Empty && UIVipImgName != "0")
                        {
                            UIKnight.transform.localScale = new Vector3(127, 29, 1);
                            UIKnight.transform.localPosition = new Vector3(0, 40, 1);
                            UIKnight.spriteName = UIVipImgName;
                            UIKnight.enabled = true;
                        }
                    }
                    else if (UIVipImgName != string.Empty && UIVipImgName != "0") 
                    {
                        UIRank.transform.localScale = new Vector3(127, 29, 1);
                        UIRank.spriteName = UIVipImgName;
                        UIRank.enabled = true;
                    }
                }
                else
                {
                    // With a rank icon in UIRank, prestige goes to UIKnight at y 55 and VIP to
                    // UIVip at y 85. Without prestige, VIP moves down to UIKnight at y 52.
                    UIRank.spriteName = UIRankImgName;
                    UIRank.enabled = true;
                    if (prestigeName != string.Empty && prestigeName != "0")
                    {
                        UIKnight.transform.localPosition = new Vector3(0, 55, 0);
                        UIKnight.spriteName = prestigeName;
                        UIKnight.enabled = true;

                        if (UIVipImgName != string.Empty && UIVipImgName != "0")
                        {
                            UIVip.transform.localPosition = new Vector3(0, 85, 0);
                            UIVip.spriteName = UIVipImgName;
                            UIVip.enabled = true;
                        }
                    }
                    else 
                    {
                        if (UIVipImgName != string.Empty && UIVipImgName != "0")
                        {
                            UIKnight.transform.localScale = new Vector3(127, 29, 1);
                            UIKnight.transform.localPosition = new Vector3(0, 52, 0);
                            UIKnight.spriteName = UIVipImgName;
                            UIKnight.enabled = true;
                        }
                    }
                }

                // The color string needs at least three comma-separated integers. Each is cast to
                // float and used directly as the r, g and b of UIKnight's color, with alpha at 1.
                string prestigeColors = ExlField_Title.GetColor(_PO._moveMgr.PlayerPojo.Prestige);
                if (prestigeColors != null && prestigeColors != string.Empty && prestigeColors != "0")
                {
                    string[] colors = prestigeColors.Split(new char[] {','},System.StringSplitOptions.RemoveEmptyEntries);
                    UIKnight.color = new Color((float)int.Parse(colors[0]), (float)int.Parse(colors[1]), (float)int.Parse(colors[2]));
                }
            }
            else
            {
                // Without the flag every title sprite is hidden, and each one is guarded against
                // an unassigned reference.
                if (UIKnight != null)
                {
                    UIKnight.enabled = false;
                }
                if (UIVip != null)
                {
                    UIVip.enabled = false;
                }
                if (UIRank != null)
                {
                    UIRank.enabled = false;
                }
            }
            // For example, level 12 and name Hero give the text "Lv.12 Hero".
            if (_IsShowLevel)
            {
                UIName.text = string.Format("Lv.{0} {1}", _PO._moveMgr.PlayerPojo.B_Level, _PO._moveMgr.PlayerPojo.Name);
            }
            else
            {
                UIName.text = string.Format("{0}", _PO._moveMgr.PlayerPojo.Name);
            }
            UIName.color = color;
            // Visible also sets Working, which Update reads every frame.
            Visible = show;
            UIName.gameObject.layer = 8;
            //设置位置
            VPosition = GetTargetPosition_bw(_PO);
            SetTargetPosition(_PO, VPosition);
        }
    }

    public void Remove()
    {
        Destroy(gameObject);
    }


    /// <summary>
    /// The getter reports the object's own active flag. The setter also writes Working, so Update
    /// keeps the same state.
    /// </summary>
    public bool Visible
    {
        get
        {
            return this.gameObject.active;
        }
        set
        {
            this.Working = value;
            this.gameObject.SetActiveRecursively(value);
        }
    }

    /// <summary>
    /// 定时更新自己的名字
    /// </summary>
    void UpdateNameBoard_bw()
    {
        // Skips the rebuild while the label is hidden; the timer itself keeps running.
        if (!this.gameObject.active)
        {
            return;
        }
        // Uses the same layout rules as SetPlayerName, rebuilt from the current rank, prestige and
        // VIP values, so title changes appear within 5 seconds.
        if (_IsMainRole && Game.ClientRoleInfo != null)
        {
            UIKnight.transform.localScale = new Vector3(130, 24, 1);
            UIVip.transform.localScale = new Vector3(127, 29, 1);
            UIRank.transform.localScale = new Vector3(135, 38, 1);
            string UIRankImgName = GetRankIcon(_PO._moveMgr.PlayerPojo.RankNum);
            string UIVipImgName = string.Empty;
            if (_IsMainRole && _PO.SessionId == Game.ClientRoleInfo.role_id)
            {
                UIVipImgName = Game.VipMgr.Vip.TitleTex;
            }
            else
            {
                ExlRow_bw row = ExlDataMgr.Vip.GetRowByIndex(_PO._moveMgr.PlayerPojo.VIPLevel + 1);
                UIVipImgName = row.GetRowField(ExlField_Vip.Title_Tex).ToString();
            }
            string prestigeName = ExlField_Title.GetTexture(_PO._moveMgr.PlayerPojo.Prestige);
            UIVip.enabled = false;
            UIKnight.enabled = false;
            UIRank.enabled = false;
            if (UIRankImgName == string.Empty)
            {
                if (prestigeName != string.Empty && prestigeName != "0")
                {
                    UIRank.transform.localScale = new Vector3(130, 24, 1);
                    UIRank.spriteName = prestigeName;
                    UIRank.enabled = true;
                    if (UIVipImgName != string.Empty && UIVipImgName != "0")
                    {
                        UIKnight.transform.localScale = new Vector3(127, 29, 1);
                        UIKnight.transform.localPosition = new Vector3(0, 40, 1);
                        UIKnight.spriteName = UIVipImgName;
                        UIKnight.enabled = true;
                    }
                }
                else if (UIVipImgName != string.Empty && UIVipImgName != "0")
                {
                    UIRank.transform.localScale = new Vector3(127, 29, 1);
                    UIRank.spriteName = UIVipImgName;
                    UIRank.enabled = true;
                }
            }
            else
            {
                UIRank.spriteName = UIRankImgName;
                UIRank.enabled = true;
                if (prestigeName != string.Empty && prestigeName != "0")
                {
                    UIKnight.transform.localPosition = new Vector3(0, 55, 0);
                    UIKnight.spriteName = prestigeName;
                    UIKnight.enabled = true;

                    if (UIVipImgName != string.Empty && UIVipImgName != "0")
                    {
                        UIVip.transform.localPosition = new Vector3(0, 85, 0);
                        UIVip.spriteName = UIVipImgName;
                        UIVip.enabled = true;
                    }
                }
                else if (UIVipImgName != string.Empty && UIVipImgName != "0")
                {
                    UIKnight.transform.localScale = new Vector3(127, 29, 1);
                    UIKnight.transform.localPosition = new Vector3(0, 52, 0);
                    UIKnight.spriteName = UIVipImgName;
                    UIKnight.enabled = true;
                }
            }

            string prestigeColors = ExlField_Title.GetColor(_PO._moveMgr.PlayerPojo.Prestige);
            if (prestigeColors != null && prestigeColors != string.Empty && prestigeColors != "0")
            {
                string[] colors = prestigeColors.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                UIKnight.color = new Color((float)int.Parse(colors[0]), (float)int.Parse(colors[1]), (float)int.Parse(colors[2]));
            }
        }
        else
        {
            // Otherwise the UIKnight and UIRank objects are deactivated, while UIVip is left as it
            // is.
            if (UIKnight != null)
            {
                UIKnight.gameObject.SetActiveRecursively(false);
            }

            if (UIRank != null)
            {
                UIRank.gameObject.SetActiveRecursively(false);
            }
        }
        // Name and level are refreshed in both branches, so a level change shows within 5 seconds.
        if (_IsShowLevel)
        {
            UIName.text = string.Format("Lv.{0} {1}", _PO._moveMgr.PlayerPojo.B_Level, _PO._moveMgr.PlayerPojo.Name);
        }
        else
        {
            UIName.text = string.Format("{0}", _PO._moveMgr.PlayerPojo.Name);
        }
    }

    private Vector3 VPosition
    {
        get { return m_Vector; }
        set
        {
            m_Vector = value;
        }
    }

    public int PlayType
    {
        get { return m_iPlayType; }
        set
        {
            m_iPlayType = value;
        }
    }

    void OnDisable()
    {
        // Passes the label's depth to PlayerNameDepthControl.RemoveDepth whenever the object is
        // disabled, including through Visible = false or Update.
        PlayerNameDepthControl.RemoveDepth(UIName.depth);
    }

    /// <summary>
    /// 设置target的上方位置
    /// </summary>
    /// <param name="gTarget"></param>
    private void SetTargetPosition(ActorObjectPojo_bw gTarget, Vector3 v)
    {
        //判断  gTarget  是否是可用情况
        if (gTarget != null && gTarget._actionMgr!=null )
        {
            //得到位置  +  距离
            Vector3 p = _PO._gameObject.transform.position;
            
            // Depth is recomputed only when the actor's world y changes. The previous entry is
            // released, GetValidDepth receives the truncated y (3.7 becomes 3), and the negated
            // result becomes the depth of the label and of each enabled sprite, so they stay
            // together.
            if (oldVector.y != p.y)
            {
                oldVector.y = p.y;
                PlayerNameDepthControl.RemoveDepth(-UIName.depth);
                int validDepth = PlayerNameDepthControl.GetValidDepth((int)p.y);
                UIName.depth = -validDepth;
                if (UIKnight != null && UIKnight.enabled) UIKnight.depth = -validDepth;
                if (UIVip != null && UIVip.enabled) UIVip.depth = -validDepth;
                if (UIRank != null && UIRank.enabled) UIRank.depth = -validDepth;
            }
            // The table offset is added to the actor's world position before projection.
            p.y += v.y;
            p.x += v.x;
            // Projects from the scene camera to screen coordinates, then back into the UI camera's
            // world space, so the label tracks the actor on screen.
            p = camera2d.WorldToScreenPoint(p);
            p = camera.ScreenToWorldPoint(p);
            p.z = 0;
            transform.position = p;
            // Both world and local z are forced to 0, so the label stays on the UI plane whatever
            // the parent's z is.
            Vector3 tmp = transform.localPosition;
            tmp.z = 0;
            transform.localPosition = tmp;
        }
    }

    /// <summary>
    /// 获取target的上方位置偏移
    /// </summary>
    /// <param name="po"></param>
    private Vector3 GetTargetPosition_bw(ActorObjectPojo_bw po)
    {
        // The offset stays zero when there is no action manager, no table row, no position field,
        // or a value that does not split into exactly two parts. For example, "0,120" gives an
        // offset of (0, 120, 0).
        Vector3 v = Vector3.zero;
        string[] nv;
        int pojoId;
        if (_PO != null && _PO._actionMgr != null)
        {
            int dir = 1;
            if (_PO._actionMgr.CurrentDirection().x < 0)
            {
                dir = -1;
            }
            // PlayType 2 looks up the monster table by the pojo's Id; other types look up the role
            // table by _playerPojoId.
            if (this.PlayType == 2)
            {
                pojoId = _PO._moveMgr.PlayerPojo.Id;
                //怪与NPC
                ExlRow_bw monrow = ExlDataMgr.Monsters.GetRowByIndex(pojoId);
                if (monrow != null && monrow.GetRowField(ExlField_Monsters.ModelNamePosition) != null)
                {
                    string pos = monrow.GetRowField(ExlField_Monsters.ModelNamePosition).ToString();
                    nv = pos.Split(new char[] { ',' });
                    if (nv.Length == 2)
                    {
                        int moveX = int.Parse(nv[0]);
                        int moveY = int.Parse(nv[1]);
                        v.x = moveX;
                        v.y = moveY;
                    }

                }
            }
            else
            {
                pojoId = (int)_PO._playerPojoId;
                ExlRow_bw row = ExlDataMgr.Role.GetRowByIndex(pojoId);
                if (row != null && row.GetRowField(ExlField_Role.ModelNamePosition) != null)
                {
                    string pos = row.GetRowField(ExlField_Role.ModelNamePosition).ToString();
                    nv = pos.Split(new char[] { ',' });
                    if (nv.Length == 2)
                    {
                        int moveX = int.Parse(nv[0]);
                        int moveY = int.Parse(nv[1]);
                        v.x =  moveX;
                        v.y =  moveY;
                    }
                }

            }
        }
        return v;
    }

    void Update()
    {
        // Repositions the label and reasserts its active state every frame while Working is true.
        if (Working)
        {
            SetTargetPosition(_PO, VPosition);
            this.gameObject.SetActiveRecursively(true);
        }
        else
        {
            this.gameObject.SetActiveRecursively(false);
        }
    }

    void Awake()
    {
        // Unassigned references are filled by name lookup. GameObject.Find only finds active
        // objects, so PanelDisplayName, Camera and Camera2D must exist and be active when this
        // runs.
        if (ParentTransform == null )
        {
            ParentTransform = GameObject.Find("PanelDisplayName").GetComponent<Transform>();
        }
        if (camera == null)
        {
            camera = GameObject.Find("Camera").GetComponent<Camera>();
        }
        if (camera2d == null)
        {
            camera2d= GameObject.Find("Camera2D").GetComponent<Camera>();
        }
    }
}

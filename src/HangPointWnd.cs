/*
 * Keeps a screen-space label above one player entity, showing its name colored by good/evil state,
 * guild and team lines, a title image, realm and level icons, a buff flag, boss-owner and enemy
 * markers, and an HP bar. Awake must run before Init, because Init relies on the child references
 * Awake caches. Init fills every element once, then subscribes handlers on the entity's own
 * dispatcher and on the global dispatcher, and each handler updates its own elements as events
 * arrive. The position is recomputed from the entity's "HPPos" point through WorldToScreenPoint on
 * entity moves, model changes, camera moves and role window state changes. Clear removes every
 * listener and timer owned by this object and hides it, and it runs when the entity fires
 * RemoveEntity.
 */
using UnityEngine;
using UnityEngine.UI;
using Tower;
using Data.Beans;


/// <summary>
/// 挂接点窗口
/// </summary>
public class HangPointWnd : MonoBehaviour
{
    /// <summary>
    /// Shown only through a format string from the good/evil config, so every handler that changes
    /// the name or the state must reformat the text with the current state.
    /// </summary>
    private string m_name = string.Empty;

    //名字颜色
    private Tower.CPlayer.EGoodEvilState m_goodEvilState = Tower.CPlayer.EGoodEvilState.CIVILIAN;

    private ZUIImage m_OwnerBoss;

    private ZUIImage m_Fillimg;

    //血条
    private RectTransform m_transform;

    private ZUIText m_txtRoleName;

    private float stuiPoint = 1.001f;// 100.1%

    private ZUIProgressBar m_progressBarHp;//血条

    private GameObject m_proBarHp;

    // 仇人
    private GameObject m_imgchouren;

    // 称号
    private ZUIImage m_imgchengHao;

    private ZUIImage m_imgchengHao1;

    // 帮派名称
    private string m_GuildName = string.Empty;

    // 队名
    private string m_partName = string.Empty;

    //标识
    private GameObject m_objFlag;

    private ZUIImage m_imgFlag;

    /// <summary>
    /// Set from the creation parameter and from attack punishment events.
    /// </summary>
    private bool m_attackSign = false;//是否攻击惩罚

    private bool m_isShowHP = false;//是否显示血条

    private Tower.CPlayer m_entity;

    private int m_id = -1;

    private int scrWid = 0;

    private int scrHei = 0;

    /// <summary>
    /// Set by the camera handler so that the next _PosUpdate call returns early once. Init resets
    /// it.
    /// </summary>
    private bool m_isCameraPosChange = false;

    public CanvasScaler canvasScaler;

    /// <summary>
    /// Screen-space amount subtracted from y while the entity is mounted.
    /// </summary>
    public int m_HangPointOffset = 50;

    public bool m_HasOwnBoss = false;

    private ZUIText m_txtGuild;

    //队伍名称
    private ZUIText m_partNameTxt;

    /// <summary>
    /// Last known job code, kept so that a later guild name event can redraw the text with it, and
    /// a later job event can reuse the stored name.
    /// </summary>
    private int m_GuildJob = 1;

    public GameObject enttiyGameObject;

    private GameObject m_chouAndGuai;

    private ZUIImage m_txtVIPLevel;//VIP
    private GameObject m_imgVIPZi;//VIP
    private ZUIImage m_txtVIPLevel1;//VIP

    private ZUIImage m_imgRealm;// 境界

    private GameObject m_objDFLv; // 灯芯境界
    void Awake()
    {
        // Every lookup uses a fixed child path in this prefab. If the hierarchy changes, Find
        // returns null and the chained call throws.
        m_txtVIPLevel = transform.Find("WindowContent/hang/txtRoleName/txtRoleName/txtVIPLevel").GetComponent<ZUIImage>();
        m_txtVIPLevel1 = transform.Find("WindowContent/hang/txtRoleName/txtRoleName/txtVIPLevel1").GetComponent<ZUIImage>();
        m_imgRealm = transform.Find("WindowContent/hang/txtRoleName/txtRoleName/imgRealm").GetComponent<ZUIImage>();
        m_objDFLv = transform.Find("WindowContent/hang/txtRoleName/txtRoleName/imgDF").gameObject;
        m_txtRoleName = transform.Find("WindowContent/hang/txtRoleName/txtRoleName/txtRoleName").GetComponent<ZUIText>();
        m_imgVIPZi = transform.Find("WindowContent/hang/txtRoleName/txtRoleName/imgVIPZi").gameObject;
        m_chouAndGuai = transform.Find("WindowContent/hang/chouAndGuai").gameObject;
        m_imgchouren = transform.Find("WindowContent/hang/chouAndGuai/imgchouren").gameObject;
        m_OwnerBoss = transform.Find("WindowContent/hang/chouAndGuai/imgguishu").GetComponent<ZUIImage>();
        m_Fillimg = transform.Find("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>();
        m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
        m_proBarHp = transform.Find("WindowContent/hang/HP").gameObject;
        m_progressBarHp = transform.Find("WindowContent/hang/HP/proBarHp").GetComponent<ZUIProgressBar>();
        // The guild label gets a ZUIText added if the child lacks one, unlike the other lookups.
        m_txtGuild = transform.Find("WindowContent/hang/imgbangpainame").gameObject.GetOrAddComponent<ZUIText>();
        m_imgchengHao = transform.Find("WindowContent/hang/imgchengHao").GetComponent<ZUIImage>();
        m_imgchengHao1 = transform.Find("WindowContent/hang/imgchenghaoxiaoguo").GetComponent<ZUIImage>();
        m_objFlag = transform.Find("WindowContent/hang/imgqizi").gameObject;
        m_partNameTxt = transform.Find("WindowContent/hang/qnnc").GetComponent<ZUIText>();
        // Init toggles only the parent HP object, so this inner bar stays inactive here.
        m_progressBarHp.gameObject.SetActive(false);
    }

    public virtual void Init(int id, IParam param)
    {
        // The parameter must be a CCreateHangingPointEventParam. With any other type the as-cast
        // gives null and the next line throws.
        StaticParam.CCreateHangingPointEventParam p = param as StaticParam.CCreateHangingPointEventParam;
        m_entity = p.m_role;
        m_name = p.m_name;
        m_goodEvilState = p.m_goodEvilState;
        m_attackSign = p.m_attackSign;
        m_isShowHP = p.m_isShowHp;
        m_id = id;
        m_isCameraPosChange = false;
        m_HasOwnBoss = p.m_HasOwnBoss;
        m_GuildName = p.m_GuildName;
        m_partName = p.m_partName;
        m_GuildJob = p.m_GuildJob;
        // The owner marker's active state is set here because _GuiShuAndChouRen reads it later in
        // Init.
        m_OwnerBoss.gameObject.SetActive(m_HasOwnBoss);
        if (m_txtGuild != null)
        {
            _SetGuildInfo(m_GuildJob, m_GuildName);
            m_txtGuild.gameObject.SetActive(!string.IsNullOrEmpty(m_GuildName));
        }
        SetPartName();
        // _OnShowFlag needs this flag image.
        m_imgFlag = m_objFlag.GetComponent<ZUIImage>();
        m_proBarHp.SetActive(m_isShowHP);
        // Both handlers ignore their parameter, so null is passed to run them once for the initial
        // state.
        _IsFriend(null);
        _IsEnemy(null);
        _UpdateVipLevel();

        // The config color string is used as the format, with the name filling {0}.
        m_txtRoleName.text = string.Format(_GetColor(this.m_goodEvilState), this.m_name);
        // Every listener is registered with this object as owner, so Clear can drop all of them
        // through RemoveEventListenerOfObj.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, this.CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, this._PosUpdate, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, this._CameraChangePos, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.VipChange_Event, this._VipChange, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeGoodEvilState_Event, this._ChangeGoodEvilState, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, this._ChangeAttackPunishment, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.UpdateTitle, this._OnUpdateTitle, this);
        // The title handler also handles show-mode changes, because it hides or reshows the whole
        // label.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.OnEntityShowModeChanged, this._OnUpdateTitle, this);

        Global.g_eventDispatcher.AddEventListener(EEventID.ChangeRelationships_Event, this._IsFriend, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.OnXingNengClose, this._OnUpdateTitle, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateEnemyRelationship, this._IsEnemy, this);

        m_entity.GetEventDispatcher().AddEventListener(EEventID.AddBossOwner, this._OnAddBossOwner, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveBossOwner, this._OnRemoveBossOwner, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.GuildName, this._OnGuildName, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.GuildJob, this._OnGuildJob, this);

        m_entity.GetEventDispatcher().AddEventListener(EEventID.AddBuff_Event, this._OnShowFlag, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveBuff_Event, this._OnHideFlag, this);
        // A model change reuses _PosUpdate, because a new model can move the HPPos point.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, this._PosUpdate, this);

        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityHangPointShow, _ShowOrHideWnd, this);

        m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangePartName, _ChangePartName, this);
        // 全局监听角色姓名修改
        Global.g_eventDispatcher.AddEventListener(EEventID.RoleChangeName, _ChangeRoleName, this);

        Global.g_eventDispatcher.AddEventListener(EEventID.RoleLevelUp, _OnLevelChange, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.PlayerRealmChange, _OnRealmChangeEvent, this);

        Global.g_eventDispatcher.AddEventListener(EEventID.SettingChange, _OnShowOrHideTitile, this);
        // Forced active before the title update, which hides the label again when the entity is
        // not in show mode.
        m_transform.gameObject.SetActive(true);
        _OnUpdateTitle(null);
        _GuiShuAndChouRen();
        _CheckFlagBuff();

        _OnLevelChange();
        // For the local role, the role's hang-point window state sets visibility, and later
        // changes arrive through _OnStateChange.
        if (m_entity is CRole)
        {
            m_transform.gameObject.SetActive(CRole.GetInstance().GetHangPointWndState());
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleHangPointStateChange, _OnStateChange, this);
        }

        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));

        // 境界
        if (m_entity.RealmId <= 0)
        {
            m_imgRealm.gameObject.SetActive(false);
        }
        else
        {
            m_imgRealm.gameObject.SetActive(true);
            t_realmBean b = ConfigBean.getBean<t_realmBean, int>(m_entity.RealmId);
            if (b != null)
            {
                LuaUITools.SetImageSprite(m_imgRealm, b.t_sprite, b.t_altas);
                m_imgRealm.SetNativeSize();
            }
        }

        // Runs last, so the entity's hide flag decides the final active state and replaces the
        // role state set above. When the label is shown, the title update runs again.
        _ShowOrHideWnd(null);
    }

    /// <summary>
    /// 改名监听
    /// </summary>
    /// <param name="obj"></param>
    private void _ChangeRoleName(IParam obj)
    {
        // The event is global, so each window checks whether its entity is the local role, and
        // every other window ignores it.
        if (m_entity.GetEntityID() == CRole.GetInstance().GetEntityID())
        {
            m_name = CRole.GetInstance().GetNickname();
            this.m_txtRoleName.text = string.Format(_GetColor(this.m_goodEvilState), this.m_name);
        }
    }
    /// <summary>
    /// 修改队伍名称
    /// </summary>
    /// <param name="obj"></param>
    private void _ChangePartName(IParam obj)
    {
        // Expects a OneParam<string>. The team text is rebuilt first, then the title update runs.
        var value = obj as OneParam<string>;
        m_partName = value.value;
        SetPartName();
        _OnUpdateTitle(null);
    }

    /// <summary>
    /// 等级提升
    /// </summary>
    private void _OnLevelChange(IParam p = null)
    {
        // The global row's int parameter is a level threshold, and the icon needs a strictly
        // greater level. With a threshold of 50, level 50 hides the icon and 51 shows it. A
        // missing row hides it.
        t_globalBean t = ConfigBean.getBean<t_globalBean, int>(10396);
        m_objDFLv.SetActive(t != null && m_entity.GetLevel() > t.t_int_param);
    }

    /// <summary>
    /// 显示或隐藏头顶
    /// </summary>
    /// <param name="param"></param>
    private void _ShowOrHideWnd(IParam param)
    {
        // 显示
        m_transform.gameObject.SetActive(!m_entity.GetIsHideHangPoint());
        // The refresh is needed because _OnUpdateTitle can hide the label again or clear the
        // title.
        if (!m_entity.GetIsHideHangPoint())
        {
            _OnUpdateTitle(null);
        }

    }

    private void _OnShowOrHideTitile(IParam param)
    {
        // The string form of the setting parameter names the changed setting, and only "Title" is
        // handled. A null parameter throws here.
        string str = param.ToString();
        if (!str.Equals("Title"))
        {
            return;
        }
        // 如果不是主角 设置头顶称号
        if (!(m_entity is CRole))
        {
            // 是否显示称号
            m_imgchengHao.gameObject.SetActive(CGameSetting.GetInstance().Title.GetValue<bool>());
            m_imgchengHao1.gameObject.SetActive(CGameSetting.GetInstance().Title.GetValue<bool>());
        }
    }

    //VIP图片
    private void _VipChange(IParam obj)
    {
        _UpdateVipLevel();
    }

    private void _SetGuildInfo(int job, string name)
    {


        string jobstr = "成员";
        // Job codes 1 to 3 each get their own label. Code 4 and any other value, such as 0 or 7,
        // get the default label.
        switch (job)
        {
            case 1:
                jobstr = "盟主";
                break;
            case 2:
                jobstr = "副盟主";
                break;
            case 3:
                jobstr = "长老";
                break;
            case 4:
                jobstr = "成员";
                break;
            default:

                jobstr = "成员";
                break;
        }

        // When the name matches the local role's guild name, the whole text is wrapped in a green
        // rich-text color.
        if (CRole.GetInstance().GetGuildName() == name)
        {
            m_txtGuild.text = "<color=#00FF00>[" + jobstr + "]" + name + "</color>";
        }
        else
        {
            m_txtGuild.text = "[" + jobstr + "]" + name;
        }
    }
    //设置队伍信息
    private void SetPartName()
    {
        if (!string.IsNullOrEmpty(m_partName))
        {
            m_partNameTxt.gameObject.SetActive(true);
            var role = m_entity;
            // Sex 0 picks one language row and any other value picks the other. The row's content
            // is a format string with the team name as {0}, and a missing row throws.
            if (role.GetSex() == 0)
            {
                m_partNameTxt.text = string.Format(ConfigBean.getBean<t_languageBean, int>(102532).t_content, m_partName);
            }
            else
            {
                m_partNameTxt.text = string.Format(ConfigBean.getBean<t_languageBean, int>(102531).t_content, m_partName);
            }
        }
        else
        {
            m_partNameTxt.gameObject.SetActive(false);
        }
    }

    private void _OnGuildName(IParam obj)
    {
        // The direct cast throws on a wrong type, so the null check only guards a null parameter.
        // An empty name hides the label after formatting.
        StaticParam.GuildNameParam param = (StaticParam.GuildNameParam)obj;
        if (param != null && m_txtGuild != null)
        {
            m_GuildName = param.name;
            _SetGuildInfo(m_GuildJob, m_GuildName);
            m_txtGuild.gameObject.SetActive(!string.IsNullOrEmpty(param.name));
        }
    }

    private void _OnGuildJob(IParam obj)
    {
        StaticParam.GuildJobParam param = (StaticParam.GuildJobParam)obj;
        if (param != null && m_txtGuild != null)
        {
            // Only the job changes here. Visibility still follows the stored guild name.
            m_GuildJob = param.job;
            _SetGuildInfo(m_GuildJob, m_GuildName);
            m_txtGuild.gameObject.SetActive(!string.IsNullOrEmpty(m_GuildName));
        }
    }

    private void _UpdateVipLevel()
    {
        //暂无VIP
    }

    private void _OnUpdateTitle(IParam obj)
    {
        int titleId = -1;
        // This runs from title, show-mode, part-name and settings-related events. It hides the
        // whole label when the entity is not in show mode, and otherwise turns the label back on
        // unless its hang point is hidden.
        if (!m_entity.IsShowMode)
        {
            m_transform.gameObject.SetActive(false);
            return;
        }
        else
        {
            if (!m_transform.gameObject.activeSelf && !m_entity.GetIsHideHangPoint()
                && (!(m_entity is CRole) || CRole.GetInstance().GetHangPointWndState()))
            {
                m_transform.gameObject.SetActive(true);
            }
        }
        // When the display setting suppresses titles, the id collapses to -1 and is handled like
        // no title at all.
        if (!CEntityDisplaySetting.GetInstance().ShowPlayerTitle(m_entity))
        {
            titleId = -1;
        }
        else
        {
            titleId = m_entity.GetCurrentTitiel();
        }
        if (titleId == -1)
        {
            m_imgchengHao.gameObject.SetActive(false);
            m_imgchengHao1.gameObject.SetActive(false);
        }
        else
        {
            t_titleBean titel = ConfigBean.getBean<t_titleBean, int>(titleId);
            if (null != titel)
            {
                // When the title setting is off and the entity is not the local role, the method
                // returns before touching the images, so they keep their earlier state.
                if (!CGameSetting.GetInstance().Title.GetValue<bool>() && !(m_entity is CRole))
                {
                    return;
                }
                m_imgchengHao.gameObject.SetActive(true);
                LuaUITools.SetImageSprite(m_imgchengHao, titel.t_title_icon, titel.t_title_bigicon, true, true, true);
                // The overlay image is set 0.5 seconds later on a timer owned by this object, so
                // Clear's RemoveObj cancels a pending call. The callback copies the first image's
                // anchored position so that both images line up.
                CTimerManager.GetInstance().AddDelay(0.5f, this, (IParam pam) =>
                {
                    m_imgchengHao1.gameObject.SetActive(true);
                    LuaUITools.SetImageSprite(m_imgchengHao1, titel.t_title_icon, titel.t_title_bigicon, true, true, true);
                    Vector2 v = (m_imgchengHao as ZUIImage).rectTransform.anchoredPosition;
                    (m_imgchengHao1 as ZUIImage).rectTransform.anchoredPosition = v;
                });
                Color c = Color.white;

                // The color text holds three 0 to 255 parts split on '+'. For example, "255+128+0"
                // gives (1, 0.502, 0). Any other part count leaves white.
                if (!string.IsNullOrEmpty(titel.t_saoguang_color))
                {
                    int[] list = StringExtend.SplitToNumberArr(titel.t_saoguang_color, '+');
                    if (list.Length == 3)
                    {
                        c.r = list[0] / 255f;
                        c.g = list[1] / 255f;
                        c.b = list[2] / 255f;
                    }
                }

                m_imgchengHao.material.SetColor("_FlashColor", c);
            }
        }
    }


    //归属和仇人
    private void _GuiShuAndChouRen()
    {
        // The container is shown when either child's own active flag is set.
        if (m_OwnerBoss.gameObject.activeSelf || m_imgchouren.gameObject.activeSelf)
        {
            m_chouAndGuai.gameObject.SetActive(true);
        }
        else
        {
            m_chouAndGuai.gameObject.SetActive(false);
        }
    }


    private void _OnRemoveBossOwner(IParam obj)
    {
        m_OwnerBoss.gameObject.SetActive(false);
        _GuiShuAndChouRen();
    }

    private void _OnAddBossOwner(IParam obj)
    {
        m_OwnerBoss.gameObject.SetActive(true);
        _GuiShuAndChouRen();
    }

    private void _IsEnemy(IParam param)
    {
        // Registered on a global event, so every window rechecks its own role id against the enemy
        // list.
        m_imgchouren.SetActive(LuaBrigde.GetInstance().IsEnemy(m_entity.GetRoleId()));

        _GuiShuAndChouRen();
    }

    private void _IsFriend(IParam param)
    {
        // Whether the local role can debuff this entity selects the HP fill sprite branch.
        bool canChange = CRole.GetInstance().DebuffAble(m_entity);

        if (canChange == false)
        {
            //血条是友方颜色
            LuaUITools.SetImageSprite(m_Fillimg, "ui_border_ty_012", "UI_Sgp_ty", true, true);
        }
        else
        {
            //血条是敌方颜色
            LuaUITools.SetImageSprite(m_Fillimg, "ui_border_ty_012", "UI_Sgp_ty", true, true);
        }
    }


    private void _ChangeAttackPunishment(IParam param)
    {
        StaticParam.CChangeAttackPunishmentEventParam p = param as StaticParam.CChangeAttackPunishmentEventParam;
        // Stores the flag, then reapplies the bar sprite and the name text.
        m_attackSign = p.m_punishment;
        _IsFriend(null);
        m_txtRoleName.text = string.Format(_GetColor(this.m_goodEvilState), this.m_name);
    }

    private void _ChangeGoodEvilState(IParam param)
    {

        StaticParam.ChangeGoodEvilStateEventParam p = param as StaticParam.ChangeGoodEvilStateEventParam;
        // The event carries a numeric state that is cast to the enum. The name is recolored from
        // the config row for that value.
        m_goodEvilState = (Tower.CPlayer.EGoodEvilState)p.m_goodEvilState;
        _IsFriend(null);
        m_txtRoleName.text = string.Format(_GetColor(this.m_goodEvilState), this.m_name);
    }

    private void _OnRealmChangeEvent(IParam param)
    {
        TwoParam<int, int> p = param as TwoParam<int, int>;
        // The event is global: value2 is the entity id and value1 is the realm id. Windows for
        // other entities return here.
        if (p.value2 != m_entity.GetEntityID())
        {
            return;
        }
        t_realmBean b = ConfigBean.getBean<t_realmBean, int>(p.value1);

        // Same rule as in Init: 0 or less hides the icon, and the sprite is applied only when a
        // row exists.
        m_imgRealm.gameObject.SetActive(p.value1 > 0);
        if (b != null)
        {
            LuaUITools.SetImageSprite(m_imgRealm, b.t_sprite, b.t_altas);
            m_imgRealm.SetNativeSize();
        }
    }

    private void _ChangeRoleAttribute(IParam param)
    {

        StaticParam.CChangeHpParam p = param as StaticParam.CChangeHpParam;
        // Fills the bar with hp divided by max. For example, 300 / 1200 gives 0.25. A max of 0
        // leaves the bar unchanged instead of dividing by zero.
        if (0 != p.m_MaxHp)
        {
            m_progressBarHp.Value = (((float)p.m_Hp) / (float)p.m_MaxHp);
        }
    }

    private void _CameraChangePos(IParam param)
    {
        // The label was just repositioned, so the next entity position update returns early.
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    private void _PosUpdate(IParam param)
    {
        // This consumes the flag, so a model change arriving right after a camera move is skipped
        // as well.
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    private void _MountUpDown(IParam param)
    {
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    /// <summary>
    /// 血量随UILayout变化而变化
    /// </summary>
    public void _SetHPBar()
    {

    }

    public void Clear()
    {

        if (null != m_entity)
        {
            // The entity is null when Init never ran.
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }

        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        gameObject.SetActive(false);


        // Cancels the delayed overlay update queued by _OnUpdateTitle.
        CTimerManager.GetInstance().RemoveObj(this, false);

    }

    private void CloseWnd(IParam param)
    {
        Debug.Log("挂点 Player 归还 " + m_name);
        Clear();
    }

    private string _GetColor(CPlayer.EGoodEvilState state)
    {
        // The config row is keyed by the state's int value, and its name color is used as a format
        // string. A missing row throws.
        string color = ConfigBean.getBean<t_goodevilBean, int>((int)state).t_name_color;
        return color;
    }

    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        // Mounted entities shift down by the offset. With 50, a screen y of 400 becomes 350.
        Vector3 tempPos = HangPointManager.GetInstance().WorldToScreenPoint(wPos, camera);
        if (m_entity.GetMountIsOn())
        {
            tempPos.y -= m_HangPointOffset;
        }
        return tempPos;
    }

    /// <summary>
    /// 检查BUFF图片
    /// </summary>
    void _CheckFlagBuff()
    {
        // Only checks whether the buff is present. The flag sprite itself is set in _OnShowFlag.
        if (m_entity.GetBuffMgr().GetBuff(124001) != null)
        {
            t_buffBean bean = ConfigBean.getBean<t_buffBean, int>(124001);
            m_objFlag.SetActive(true);
        }
        else
        {
            m_objFlag.SetActive(false);
        }
    }
    void _OnShowFlag(IParam param)
    {
        StaticParam.CBuffEventParam p = (StaticParam.CBuffEventParam)param;
        // Only the one buff id that _CheckFlagBuff looks for changes the flag. A buff with no
        // config row throws.
        t_buffBean bean = ConfigBean.getBean<t_buffBean, int>(p.m_buffId);
        if (bean.t_buff_id == 124001)
        {
            LuaUITools.SetImageSprite(m_imgFlag, bean.t_ico, bean.t_ico_tuji, true, true);
            m_objFlag.SetActive(true);
        }
    }
    void _OnHideFlag(IParam param)
    {
        StaticParam.CBuffEventParam p = (StaticParam.CBuffEventParam)param;
        // Removing that same buff id hides the flag. Any other id leaves the flag unchanged.
        t_buffBean bean = ConfigBean.getBean<t_buffBean, int>(p.m_buffId);
        if (bean.t_buff_id == 124001)
        {
            m_objFlag.SetActive(false);
        }
    }

    void _OnStateChange(IParam param)
    {
        // Registered only for the local role. It reapplies the role's window state and the
        // position together.
        if (m_transform != null)
        {
            m_transform.gameObject.SetActive(CRole.GetInstance().GetHangPointWndState());
            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        }
    }
}

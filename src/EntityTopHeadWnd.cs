/*
 * Shows the head panel for the currently selected target, with a boss layout and a player/monster
 * layout that are both kept active and hidden by zero scale. Init caches the widgets, listens for
 * global target-select and entity-removal events and for the local role's leave-map and death
 * events, and then applies the initial selection. _ReOpenWnd checks the selected id and type,
 * stores the event's values, picks a layout, fills it through InitHeadInfo, and subscribes to the
 * target's HP and death events. _Hide collapses the panel, drops those target subscriptions and
 * closes any inspect window it opened. Player HP shows one bar plus text; a boss (type -1) shows
 * stacked bars that cycle through five fill images.
 */
using UnityEngine;
using Tower;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Data.Beans;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;
using Random = UnityEngine.Random;

/// <summary>
/// 人物头顶头像:包括boss，其他玩家，npc 类型
/// </summary>
public class EntityTopHeadWnd : MonoBehaviour
{
    ZUIImage m_head_normal;
    ZUIImage m_head_boss;
    ZUIText m_bloodCount;
    ZUIText m_nameText_normal;
    ZUIText m_nameText_boss;
    ZUIText m_level_normal;
    ZUIText m_level_boss;
    ZUIImage m_levelBg_boss;
    ZUIImage m_levelBg_normal;
    ZUIProgressBar m_hpbar;
    ZUIText m_txtHp;
    ZUIText m_txtNuQi;
    GameObject m_objNuQi;
    Transform m_boss;
    Transform m_normal;
    ZUIImage m_head_kuang;

    ZUITweenColor m_JishaEffect;

    /// <summary>
    /// Holds param.entType: the Player or Monster enum value, or -1 for a boss.
    /// </summary>
    int m_entityType;
    float m_hp;
    float m_maxhp;
    string m_name;
    int m_job;
    string m_head_atlas;
    string m_head;
    int m_bloodNum;
    string m_level;
    /// <summary>
    /// Format strings from language entries 111018 and 111019, used by _ShowHpNum for large HP
    /// values.
    /// </summary>
    string m_curHpMoreThanone;
    string m_curHpLessOne;
    /// <summary>
    /// The entity whose dispatcher currently carries this object's HP and death listeners; _Hide
    /// must unsubscribe from it before it is replaced.
    /// </summary>
    CEntity m_LastEntity = null;
    CEntity m_BossOwner = null; // 如果是boss且有主人
    /// <summary>
    /// Five boss bar fill images that SwitchHp rotates through as segments are lost.
    /// </summary>
    ZUIImage[] m_bloodFill = new ZUIImage[5];
    bool m_bInit;
    /// <summary>
    /// Handle returned by OpenWindow for the inspect window; 0 means none is open, and _Hide closes
    /// it and resets it to 0.
    /// </summary>
    double m_LookOtherListWnd = 0.0f;
    int m_fashionId;
    ZUIDoubleProgressBar m_boosProgressBar;
    /// <summary>
    /// Last boss segment count drawn. Resetting it to 0 on retarget makes the first HP update
    /// redraw the segments.
    /// </summary>
    float m_hplastCount = 0f;
    /// <summary>
    /// int.MinValue means no target is shown; a selection with the same id as this is ignored.
    /// </summary>
    int m_lastEntityId = int.MinValue;
    public void Init(IParam data)
    {
        // The language beans are dereferenced directly, so entries 111018 and 111019 must exist
        // before Init runs.
        m_curHpMoreThanone = ConfigBean.getBean<t_languageBean, int>(111018).t_content;
        m_curHpLessOne = ConfigBean.getBean<t_languageBean, int>(111019).t_content;
        m_bInit = true;
        m_boss = transform.Find("WindowContent/Boss");
        m_head_boss = m_boss.Find("RoleTouXiang/TouXiang/imgTouXiang").GetComponent<ZUIImage>();
        m_level_boss = m_boss.Find("RoleTouXiang/TouXiang/imgLevel/txtLevel").GetComponent<ZUIText>();
        m_levelBg_boss = m_boss.Find("RoleTouXiang/TouXiang/imgLevel").GetComponent<ZUIImage>();
        m_nameText_boss = m_boss.Find("RoleTouXiang/TouXiang/txtName").GetComponent<ZUIText>();
        m_boosProgressBar = m_boss.Find("RoleTouXiang/TouXiang/BloodBar").GetComponent<ZUIDoubleProgressBar>();
        for (int i = 0; i < 5; i++)
        {
            m_bloodFill[i] = m_boss.Find(string.Format("RoleTouXiang/TouXiang/BloodBar/FillImage{0}", i)).GetComponent<ZUIImage>();
        }
        m_bloodCount = m_boss.Find("RoleTouXiang/TouXiang/txtBlood").GetComponent<ZUIText>();
        m_txtNuQi = m_boss.Find("RoleTouXiang/TouXiang/NuQi/txtNum").GetComponent<ZUIText>();
        m_objNuQi = m_boss.Find("RoleTouXiang/TouXiang/NuQi").gameObject;


        m_normal = transform.Find("WindowContent/otherPlayer");
        m_hpbar = m_normal.Find("RoleTouXiang/TouXiang/BloodBar").GetComponent<ZUIProgressBar>();
        m_txtHp = m_normal.Find("RoleTouXiang/TouXiang/BloodBar/txtBlood").GetComponent<ZUIText>();
        m_level_normal = m_normal.Find("RoleTouXiang/TouXiang/imgLevel/txtLevel").GetComponent<ZUIText>();
        m_levelBg_normal = m_normal.Find("RoleTouXiang/TouXiang/imgLevel").GetComponent<ZUIImage>();
        m_head_normal = m_normal.Find("RoleTouXiang/TouXiang/imgTouXiang").GetComponent<ZUIImage>();
        m_head_kuang = m_normal.Find("RoleTouXiang/TouXiang/imgTouXiang/fashion").GetComponent<ZUIImage>();
        m_nameText_normal = m_normal.Find("RoleTouXiang/TouXiang/txtName").GetComponent<ZUIText>();
        // Both layouts are set active but scaled to zero, so switching between them later only
        // changes scale.
        m_boss.gameObject.SetActive(true);
        m_boss.transform.localScale = Vector3.zero;
        m_normal.gameObject.SetActive(true);
        m_normal.transform.localScale = Vector3.zero;
        // These four registrations are removed in Close through RemoveEventListenerOfObj on both
        // dispatchers.
        Global.g_eventDispatcher.AddEventListener(EEventID.EntityTopHead_Event, _ReOpenWnd, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.EntityRemove_Event, _OnEntityRemove, this);
        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityLeaveMapEvent, OnEntityLeaveMap, this);

        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, OnRoleDead, this);
        _ReOpenWnd(data);


    }
    /// <summary>
    /// Shows the effect at full scale, restarts its tween from the start, and collapses it again
    /// when the tween completes.
    /// </summary>
    void OnKillPlayer(IParam obj)
    {
        if (m_JishaEffect != null)
        {
            m_JishaEffect.gameObject.transform.localScale = Vector3.one;
            m_JishaEffect.Reset();
            m_JishaEffect.Begin();
            m_JishaEffect.OnComplete = OnKillEffectComplete;
        }
    }

    void OnKillEffectComplete()
    {
        if (m_JishaEffect != null)
        {
            m_JishaEffect.gameObject.transform.localScale = Vector3.zero;
        }
    }
    void OnRoleDead(IParam obj)
    {
        _Hide();
    }
    public void Close()
    {
        if (m_bInit)
        {
            _Hide();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            CRole.GetInstance().GetEventDispatcher().RemoveEventListenerOfObj(this);
            m_bInit = false;
        }
    }
    /// <summary>
    /// With onlyEvent true the visible layout is left as it is and only the target subscriptions
    /// and inspect window are cleared, so retargeting between entities of the same type keeps the
    /// panel on screen.
    /// </summary>
    void _Hide(bool onlyEvent = false)
    {
        // A destroyed Unity object compares equal to null here, so a late event after destruction
        // does nothing.
        if(this == null)
        {
            return;
        }
        if (m_bInit && gameObject.activeSelf && !onlyEvent)
        {
            m_boss.localScale = Vector3.zero;
            m_normal.localScale = Vector3.zero;
        }

        if (m_LastEntity != null)
        {
            m_LastEntity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            if ((m_LastEntity is CMonster) && ((CMonster)(m_LastEntity)).GetMonsterType() == CMonster.EMonsterType.bossMonster)
            {
                m_LastEntity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            }
            m_LastEntity = null;
            // Resetting the id lets the same entity be selected again later and shown afresh.
            m_lastEntityId = int.MinValue;
        }
        if(m_LookOtherListWnd != 0)
        {
            LuaBrigde.GetInstance().CloseWindw(m_LookOtherListWnd, false, true);
            m_LookOtherListWnd = 0.0f;
        }

    }

    void OnEntityLeaveMap(IParam obj)
    {
        _Hide();
    }
    void _OnEntityRemove(IParam obj)
    {
        StaticParam.EntityRemove_EventParam param = (StaticParam.EntityRemove_EventParam)obj;
        if (m_LastEntity != null && m_LastEntity.GetEntityID() == param.id)
        {
            _Hide();
        }
    }
    /// <summary>
    /// Handles a selection change. An invalid id hides the panel, and a repeated id is a no-op.
    /// Types other than Player, Monster and -1 are hidden. An entity that no longer exists is also
    /// hidden. Otherwise the previous target is released and the new one is drawn and subscribed
    /// to.
    /// </summary>
    void _ReOpenWnd(IParam data)
    {
        if (this == null)
        {
            return;
        }
        StaticParam.CEntitySelectParam param = (StaticParam.CEntitySelectParam)data;
        int id = param.m_targetId;
        if (id == int.MinValue)
        {//非法id时
            _Hide();
            return;
        }
        // Re-selecting the current target keeps its subscriptions and displayed values without
        // rebuilding them.
        if(id == m_lastEntityId)
        {
            return;
        }
        if (param.entType != (int)CEntity.EEntityType.Player && param.entType != (int)CEntity.EEntityType.Monster && param.entType != -1)
        {
            //只对玩家和怪物显示 头顶血条
            _Hide();
            return;
        }
        m_lastEntityId = 0;
        m_hplastCount = 0.0f;
        CEntity ent = CEntityManager.GetInstance().GetEntity(id);
        if (ent == null)
        {//已经不存在(可能正在销毁)，立即取消头顶血条
            _Hide();
            return;
        }
        // Whether the layouts collapse depends on the previous and new entity types. If they
        // match, only the old subscriptions are dropped; if they differ, both layouts are zeroed
        // before the matching one is scaled up below.
        if (m_LastEntity != null)
        {
            CEntity.EEntityType curType = m_LastEntity.GetEntityType();
            _Hide(curType == ent.GetEntityType());

        }
        m_entityType = param.entType;
        m_hp = param.hp;
        m_maxhp = param.maxhp;
        m_name = param.name;
        m_job = param.job;
        m_head_atlas = param.head_atlas;
        m_head = param.head;
        m_bloodNum = param.bloodnum;
        m_fashionId = param.touxiangfasId;
        // Players and monsters share the normal layout; -1, the only other type that gets this
        // far, uses the boss layout.
        if (m_entityType == (int)CEntity.EEntityType.Player || m_entityType == (int)CEntity.EEntityType.Monster)
        {
            m_boss.gameObject.transform.localScale = Vector3.zero;
            m_normal.gameObject.transform.localScale = Vector3.one;
        }
        else
        {
            m_boss.gameObject.transform.localScale = Vector3.one;
            m_normal.gameObject.transform.localScale = Vector3.zero;

        }

        InitHeadInfo(ent, param.level);

        // The new target is remembered after subscribing, so the next _Hide can remove exactly
        // these listeners.
        ent.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, OnHpChange, this);
        ent.GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, OnDead, this);
        m_LastEntity = ent;
        m_lastEntityId = id;
    }
    /// <summary>
    /// Moves the input target to the boss owner unless there is none or the owner is the local role
    /// itself.
    /// </summary>
    void FindOwner()
    {
        if (m_BossOwner != null && m_BossOwner != CRole.GetInstance())
        {
            CPlayerInput.GetInstance().SetTarget(m_BossOwner.GetEntityID());
        }
    }

    /// <summary>
    /// Fills the layout chosen in _ReOpenWnd and then draws the initial HP without a tween.
    /// Monsters get no name or level here, only the HP bar.
    /// </summary>
    void InitHeadInfo(CEntity cent, int level)
    {
        if (m_entityType == (int)CEntity.EEntityType.Player)
        {
            // Levels above the t_int_param of global 10396 are shown minus that value, on the
            // ui_zs_zjm_001 background. For example, with a param of 100, level 130 is shown as
            // 30; level 100 is shown as 100 on ui_zs_zjm_004.
            t_globalBean global = ConfigBean.getBean<t_globalBean, int>(10396);
            if (global != null && level > global.t_int_param)
            {
                level -= global.t_int_param;
                LuaUITools.SetImageSprite(m_levelBg_normal, "ui_zs_zjm_001", "UI_Sgp_zjm");
            }
            else
            {
                LuaUITools.SetImageSprite(m_levelBg_normal, "ui_zs_zjm_004", "UI_Sgp_zjm");
            }
            m_level_normal.text = level.ToString();
            if (string.IsNullOrEmpty(m_name))
            {
                m_nameText_normal.text = "没有名字";
            }
            else
            {
                m_nameText_normal.text = m_name;
            }
            CPlayer player = cent as CPlayer;
            if (player != null)
            {
                t_jobBean job = ConfigBean.getBean<t_jobBean, int>(m_job);
                // The sprite name comes from the Lua function GetPlayerIconName, using the job and
                // the entity's TRANSFERLEVEL, and the atlas comes from the job bean.
                LuaUITools.SetImageSprite(m_head_normal, LuaBrigde.GetInstance().CallLua<string>("GetPlayerIconName", m_job, player.GetPropertyWithType(CDefender.EPropertyType.TRANSFERLEVEL)), job.t_atlas_name);
                // A fashion id of -1 hides the frame; any other id is looked up in t_facadeBean
                // for its icon and atlas.
                if (m_fashionId == -1)
                {
                    m_head_kuang.gameObject.SetActive(false);
                }
                else
                {
                    m_head_kuang.gameObject.SetActive(true);
                    t_facadeBean bean = ConfigBean.getBean<t_facadeBean, int>(m_fashionId);
                    LuaUITools.SetImageSprite(m_head_kuang, bean.t_icon, bean.t_atlas);
                }
            }
            // Clicking the head opens the inspect window for this entity. Its handle is stored so
            // _Hide can close it when the target changes.
            m_head_normal.gameObject.OverWriteEventListener(ZUIEventType.Click, (GameObject go, PointerEventData ped) =>
            {
                StaticParam.COpenLookOtherWndParam param = new StaticParam.COpenLookOtherWndParam();
                param.m_entityId = cent.GetEntityID();
                m_LookOtherListWnd = LuaBrigde.GetInstance().OpenWindow("Look/wnd_seeOtherList", "wnd_seeOtherList", param);
            });
            m_objNuQi.gameObject.SetActive(false);
        }
        else if (m_entityType == -1)//boss为-1
        {
            t_globalBean global = ConfigBean.getBean<t_globalBean, int>(10396);
            if (global != null && level > global.t_int_param)
            {
                level -= global.t_int_param;
                LuaUITools.SetImageSprite(m_levelBg_boss, "ui_zs_zjm_001", "UI_Sgp_zjm");
            }
            else
            {
                LuaUITools.SetImageSprite(m_levelBg_boss, "ui_zs_zjm_004", "UI_Sgp_zjm");
            }
            m_level_boss.text = level.ToString();
            LuaUITools.SetImageSprite(m_head_boss, m_head, m_head_atlas);
            m_nameText_boss.text = m_name;

            // The cast assumes a -1 target is a CMonster. The NuQi badge appears only when the
            // value is positive.
            int nuqi = ((CMonster)cent).GetBossNuQiValue();
            if (nuqi > 0)
            {
                m_objNuQi.gameObject.SetActive(true);
                m_txtNuQi.text = nuqi + string.Empty;
            }
            else
            {
                m_objNuQi.gameObject.SetActive(false);
            }

        }
        // Uses the HP stored from the selection event.
        OnHpChange(m_hp);
    }
    /// <summary>
    /// Adjusts the HP value and then draws it. Full HP becomes 0.99999 of max and 0 becomes 1, so
    /// the boss segment count stays between 1 and m_bloodNum. Boss example: max 1000 and 5 bars
    /// give 200 per bar. HP 450 gives ceil(2.25) = 3, shown as X3, with the top bar at 50/200 =
    /// 0.25. HP 400 gives 2 bars, and its remainder of 0 is shown as a full bar of 1.0.
    /// </summary>
    void OnHpChangeImp(float hp, bool tween)
    {
        m_hp = hp;
        if (m_hp == m_maxhp)
        {
            m_hp = m_maxhp * 0.99999f;
        }
        if (m_hp == 0)
        {
            m_hp = 1;
        }
        if (m_entityType == (int)CEntity.EEntityType.Player)
        {
            m_hpbar.Value = m_hp / m_maxhp;
        }
        else if (m_entityType == -1)
        {
            int hpnumber = m_bloodNum;
            float perHp = m_maxhp / hpnumber;
            int hpcurrentCount = Mathf.CeilToInt(m_hp / perHp);
            // Segment fills are rearranged only when the count changes, so ordinary damage within
            // one bar only moves the progress value.
            if (hpcurrentCount != m_hplastCount)
            {
                m_bloodCount.text = "X" + hpcurrentCount;
                SwitchHp(m_hp, perHp, hpnumber, hpcurrentCount);
                m_hplastCount = hpcurrentCount;
            }
            float boosValue = ((m_hp % perHp) / perHp);
            if (boosValue <= 0.0f)
            {
                boosValue = 1.0f;
            }
            if (tween)
            {
                // A rise in the bar value means a segment was just lost and a new bar is on top,
                // so the trailing bar starts from full. Otherwise it starts from the current value
                // and tweens down to the new one.
                if (m_boosProgressBar.PreValue < boosValue)
                {
                    m_boosProgressBar.PreValue = 1.0f;
                }
                else
                {
                    m_boosProgressBar.PreValue = m_boosProgressBar.Value;
                }
                m_boosProgressBar.TweenPreToValue(boosValue);

            }
            else
            {
                // The initial draw from InitHeadInfo uses this call with the -1.0f argument
                // instead of the trailing-bar setup above.
                m_boosProgressBar.TweenPreToValue(boosValue, -1.0f);
            }
            m_boosProgressBar.Value = boosValue;
            Debug.Log(string.Format("目标头像 boss {0} {1} 顶层{2} {3}", m_name, m_bloodCount.text, m_boosProgressBar.Foreground.name, boosValue));
        }
        else
        {
            // Monsters use a plain ratio on the normal bar.
            m_hpbar.Value = m_hp / m_maxhp;

        }
    }

    /// <summary>
    /// Initial draw from InitHeadInfo, using the stored max and no tween.
    /// </summary>
    void OnHpChange(float hp)
    {
        OnHpChangeImp(hp, false);
        _ShowHpNum(hp, m_maxhp);
    }

    /// <summary>
    /// HP event from the subscribed entity. It updates max HP as well and animates the boss bar.
    /// The text receives the unclamped HP.
    /// </summary>
    void OnHpChange(IParam data)
    {
        StaticParam.CChangeHpParam param = (StaticParam.CChangeHpParam)data;
        float hp = param.m_Hp;
        m_maxhp = param.m_MaxHp;
        OnHpChangeImp(hp, true);
        _ShowHpNum(hp, m_maxhp);
    }

    /// <summary>
    /// Only players get HP text. When max is at least 100000, values are divided by 10000 and
    /// rounded to 2 places: hp 123456 of 250000 gives 12.35 and 25 in the first format, while hp
    /// 5000 keeps its raw value beside 25 in the second. Smaller max values are shown raw as hp /
    /// max.
    /// </summary>
    void _ShowHpNum(float hp, float maxHp)
    {
        if (m_entityType == (int)CEntity.EEntityType.Player)
        {
            if (maxHp >= 100000)
            {
                if (hp >= 100000)
                {
                    m_txtHp.text = string.Format(m_curHpMoreThanone, System.Math.Round(hp * 0.0001, 2), System.Math.Round(maxHp * 0.0001, 2));
                }
                else
                {
                    m_txtHp.text = string.Format(m_curHpLessOne, hp, System.Math.Round(maxHp * 0.0001, 2));
                }
            }
            else
            {
                m_txtHp.text = string.Format("{0} / {1}", hp, maxHp);
            }
        }
    }

    void OnDead(IParam data)
    {
        _Hide();
    }
    /// <summary>
    /// Brings all five fill images to full scale, one after another to the top of the sibling
    /// order.
    /// </summary>
    void RestoreHp()
    {
        for (int i = 0; i < 5; i++)
        {
            m_bloodFill[i].gameObject.transform.SetAsLastSibling();
            m_bloodFill[i].gameObject.transform.localScale = Vector3.one;
        }

    }
    /// <summary>
    /// Hides all five fills, then shows the current segment image at count % 5 on top as the bar's
    /// Foreground. When more than one segment remains, the previous image (index 0 wraps to 4) is
    /// shown full underneath it. For example, count 3 uses image 3 over image 2, count 5 uses image
    /// 0 over image 4, and count 1 uses image 1 alone.
    /// </summary>
    void SwitchHp(float currentHp, float perHp, float hpnumber, int hpcurrentCount)
    {
        float hplastCount = hpnumber - hpcurrentCount;
        for (int i = 0; i < 5; i++)
        {
            m_bloodFill[i].gameObject.transform.localScale = Vector3.zero;
        }

        int index = (hpcurrentCount % 5);
        if (hpcurrentCount > 1)
        {
            int lastIndex = (index == 0 ? 4 : index - 1);
            m_bloodFill[lastIndex].transform.localScale = Vector3.one;
            m_bloodFill[lastIndex].transform.SetAsLastSibling();
            m_bloodFill[lastIndex].fillAmount = 1;
        }
        // The midground is raised after the full lower image and before the current one, so it
        // sits between them in draw order.
        m_boosProgressBar.Midground.transform.SetAsLastSibling();
        m_bloodFill[index].transform.SetAsLastSibling();
        m_bloodFill[index].transform.localScale = Vector3.one;
        m_boosProgressBar.Foreground = m_bloodFill[index].gameObject;
        m_boosProgressBar.Reset();

    }
}

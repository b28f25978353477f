using UnityEngine;
using Tower;

/// <summary>
/// Name, level and health label that follows one monster. A MonsterSelect event can point it at
/// another monster, and it is hidden by moving it off screen rather than deactivating it.
/// </summary>
public class MonsterHangPointWnd : MonoBehaviour
{
    ZUIImage m_Fillimg;
    ZUIImage m_FillimgGreen;

    RectTransform m_transform;
    ZUIText m_txtRoleName;
    GameObject m_proBarHp;
    CMonster m_entity;
    int m_id;
    int scrWid;
    int scrHei;
    bool m_isCameraPosChange;

    public UnityEngine.UI.CanvasScaler canvasScaler;

    bool m_Hide = false;     		// 是否是隐藏
    
    float stuiPoint = 1.001f;
    /// <summary>
    /// The child lookups are cached, so a reused window only repeats _ReOpen.
    /// </summary>
    public virtual void Init(IParam param)
    {
        if (m_Fillimg == null)
        {
            m_Fillimg = transform.Find("WindowContent/hang/HP/proBarHp/FillImage").GetComponent<ZUIImage>();
        }
        if(m_FillimgGreen == null)
        {
            m_FillimgGreen = transform.Find("WindowContent/hang/HP/proBarHp2/FillImage").GetComponent<ZUIImage>();
        }
        if (m_transform == null)
        {
            m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
        }
        if (m_txtRoleName == null)
        {
            m_txtRoleName = transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        }
        if (m_proBarHp == null)
        {
            m_proBarHp = transform.Find("WindowContent/hang/HP").gameObject;
        }
        _ReOpen( param );
    }

    void _ReOpen(IParam data)
    {
        // Unity's overloaded equality makes this true once the component is destroyed, which
        // matters because _ReOpen also runs as a global MonsterSelect listener.
        if ( this == null )
        {
            return;
        }
        StaticParam.CMonsterSelectParam param_data = (StaticParam.CMonsterSelectParam)data;
        CMonster monster = (CMonster)CEntityManager.GetInstance().GetEntity(param_data.m_MonsterEntId);
        bool isGlobal = param_data.isGlobal;
        if (monster != null)
        {
            // Green bar for monsters in the player's camp, the other bar otherwise; exactly one is
            // active.
            bool sameCamp = monster.GetCompId() == CRole.GetInstance().GetCompId();
            m_Fillimg.transform.parent.gameObject.SetActive(!sameCamp);
            m_FillimgGreen.transform.parent.gameObject.SetActive(sameCamp);
        }

        if (isGlobal)
        {
            // Remove before add keeps a single registration however many times the window is
            // reopened.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.MonsterSelect, _ReOpen, this );
            Global.g_eventDispatcher.AddEventListener(EEventID.MonsterSelect, _ReOpen, this );
        }

        if (monster != null)
        {
            // Same monster: its listeners are already attached, so re-adding would duplicate them.
            if (monster == m_entity)
            {
                return;
            }
            if (m_entity != null)
            {
                // Detach from the previous monster before retargeting so its events stop moving
                // this label.
                m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
                m_entity = null;
            }

            // These two listeners are registered on global and role dispatchers, not on the
            // monster, so they are removed explicitly to keep one of each.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this );
            CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this );

            // CloseWnd sets m_Hide; a reopen has to clear it or positions never update.
            m_Hide = false;
            m_entity = monster;
            _SetExclusiveRoleName(null);
            Debug.Log("挂点 Monster 取用 " + m_txtRoleName.text);
            _SetHPBar();
            // Must precede the first WorldToScreenPoint, which reads scrWid, scrHei and stuiPoint.
            calculateFix();
            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveMonsterHangPoint, CloseWnd, this );
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this );
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.ChangeHp_Event, _ChangeRoleAttribute, this );
            m_entity.GetEventDispatcher().AddEventListener(EEventID.MonsterExclusive, _SetExclusiveRoleName, this );
            Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this );
            // The player role's movement also repositions the label, not only the monster's.
            CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this );
        }
        else
        {
            CloseWnd(null);
        }
    }

    void _ChangeRoleAttribute(IParam param)
    {
        var hp_data = param as StaticParam.CChangeHpParam;
        // A zero max is skipped, leaving the bar at its last value. Example: 250 / 1000 gives
        // 0.25. Both bars are set so the active one is current.
        if (hp_data.m_MaxHp != 0)
        {
            m_Fillimg.fillAmount = (float)hp_data.m_Hp / (float)hp_data.m_MaxHp;
            m_FillimgGreen.fillAmount = (float)hp_data.m_Hp / (float)hp_data.m_MaxHp;
        }
    }

    void _CameraChangePos(IParam param)
    {
        // After CloseWnd, m_entity is null, so hidden windows must not reposition.
        if ( m_Hide == false )
        {
            m_isCameraPosChange = true;
            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        }
    }

    void _PosUpdate(IParam param)
    {
        if ( m_Hide == false )
        {
            // The first position event after a camera move is dropped, since _CameraChangePos
            // already placed the label.
            if ( m_isCameraPosChange )
            {
                m_isCameraPosChange = false;
                return;
            }
            m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        }
    }

    public void _SetHPBar()
    {
        // HP is the maximum and CURRENT_HP the current value; a zero maximum leaves the bars
        // untouched.
        if (m_entity.GetPropertyWithType(CDefender.EPropertyType.HP) != 0)
        {
            var hp = m_entity.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP) / m_entity.GetPropertyWithType(CDefender.EPropertyType.HP);
            m_Fillimg.fillAmount = hp;
            m_FillimgGreen.fillAmount = hp;
        }
    }

    void CloseWnd(IParam param)
    {
        if(m_entity != null)
        {
            Debug.Log("挂点 Monster 归还 " + m_txtRoleName.text);
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            m_entity = null;
        }
        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this );
        m_Hide = true;
        // Parked far off screen rather than deactivated, so a later MonsterSelect can reopen it.
        m_transform.anchoredPosition = new Vector2(float.MinValue, float.MinValue); 
    }

    void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        // The 1.001 start value marks "not computed". While the result stays above 1 it is
        // recomputed on each call; once at or below 1 it is kept. Example: reference 1920x1080,
        // screen 3840x2160, match 0.5 gives 0.5*0.5 + 0.5*0.5 = 0.5.
        if (stuiPoint > 1.000f && canvasScaler != null) {
            stuiPoint = (1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) +
                        canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
        }
    }

    /// <summary>
    /// 世界坐标转换到屏幕坐标
    /// </summary>
    /// <param name="camera">源当前的相机组件，默认为主相机</param>
    /// <param name="wPos">世界坐标</param>
    /// <returns></returns>
    Vector3 WorldToScreenPoint( Vector3 wPos, Camera camera = null)
    {
        if (camera == null) {
            camera = Camera.main;
        }
        // Without a camera the label goes to the canvas centre.
        if (camera == null) {
            return Vector3.zero;
        }
        var localPos = camera.WorldToScreenPoint(wPos);
        // Shifts from bottom-left pixels to an offset from screen centre in canvas units. Example:
        // width 1920, x 1440 gives 480 * stuiPoint.
        localPos.x = (localPos.x - scrWid * 0.5f) * stuiPoint;
        localPos.y = (localPos.y - scrHei * 0.5f) * stuiPoint;
        localPos.z = 0;
        return localPos;
    }

    void _SetExclusiveRoleName(IParam param)
    {
        if (string.IsNullOrEmpty(m_entity.GetExclusiveRoleName()))
        {
            m_txtRoleName.text = m_entity.GetName() + "(" + m_entity.GetLevel() + ")";
        }
        else
        {
            // The monster name acts as the format string, with the exclusive name filling {0}; the
            // level is appended in parentheses.
            m_txtRoleName.text = string.Format(m_entity.GetName(), m_entity.GetExclusiveRoleName()) + "(" + m_entity.GetLevel() + ")";
        }
                
    }
}

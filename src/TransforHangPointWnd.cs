using UnityEngine;
using Tower;
using Data.Beans;

/// <summary>
/// Portal label showing the destination map, recoloured with its level line while the player is
/// under the map's level.
/// </summary>
public class TransforHangPointWnd : MonoBehaviour
{
    
    RectTransform m_transform;
    ZUIText m_txtRoleName;
    int m_mapId;
    CEntity m_entity;
    int m_id;
    bool m_isCameraPosChange;
    public UnityEngine.UI.CanvasScaler canvasScaler;
    GameObject Parasitifer;
    int scrWid;
    int scrHei;
    int m_wndId;
    float stuiPoint = 1.001f;


    public virtual void Init(IParam param)
    {
        var paramInof = (StaticParam.CTransforEventParam)param;
        m_mapId = paramInof.m_mapId;
        m_entity = CEntityManager.GetInstance().GetEntity( paramInof.m_entityId );
        m_isCameraPosChange = false;
        if (m_entity != null)
        {
            m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
            m_txtRoleName = transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
            // Hidden until the first reposition enables it.
            m_txtRoleName.gameObject.SetActive(false);
            CEntityGo go = m_entity.GetShowObj();
            m_transform.anchoredPosition = WorldToScreenPoint( go.GetPosition("HPPos") );
            calculateFix();
            // Sets the text once now; RoleLevelUp refreshes it as the player levels.
            _RoleLevelUp(null);
            m_entity.GetEventDispatcher().AddEventListener( EEventID.RemoveEntity, CloseWnd, this );
            m_entity.GetEventDispatcher().AddEventListener( EEventID.EntityChangePos_Event, _PosUpdate, this );
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
            Global.g_eventDispatcher.AddEventListener( EEventID.RoleLevelUp, _RoleLevelUp, this );
            Global.g_eventDispatcher.AddEventListener( EEventID.CameraChangePos_Event, _CameraChangePos, this );
            // m_isCameraPosChange is false here, so this positions the label and shows the text.
            _PosUpdate( null );
        }
    }

    void _RoleLevelUp(IParam obj)
    {
        t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(m_mapId);
        // Plain name when the role level reaches t_map_level. Otherwise the name and t_maplv_show
        // are wrapped in a colour tag whose hex comes from global row 10066.
        m_txtRoleName.text = mapBean.t_map_level <= CRole.GetInstance().GetLevel() ?
                                                    mapBean.t_mapName :
                                                    string.Format("<color=#{0}>{1}\n{2}</color>",ConfigBean.getBean<t_globalBean,int>(10066).t_string_param,mapBean.t_mapName,mapBean.t_maplv_show);
    }

    void _CameraChangePos(IParam obj)
    {
        if ( m_entity != null )
        {
            m_isCameraPosChange = true;
            CEntityGo go = m_entity.GetShowObj();
            m_transform.anchoredPosition = WorldToScreenPoint( go.GetPosition("HPPos") );
            m_txtRoleName.gameObject.SetActive(true);
        }
        else
        {
            Debuger.LogError( "TransforHangPointWnd null3" );
        }
    }

    void _PosUpdate(IParam obj)
    {
        // Skips the single position event that follows a camera move, which already placed the
        // label.
        if ( m_isCameraPosChange )
        {
            m_isCameraPosChange = false;
            return;
        }
        if ( m_entity != null )
        {
            CEntityGo go = m_entity.GetShowObj();
            m_transform.anchoredPosition = WorldToScreenPoint( go.GetPosition("HPPos") );
            m_txtRoleName.gameObject.SetActive(true);
        }
        else
        {
            Debuger.LogError( "TransforHangPointWnd null2" );
        }
    }

    void CloseWnd(IParam obj)
    {
        if ( m_entity != null )
        {
            m_entity.GetEventDispatcher().RemoveEventListener( EEventID.RemoveEntity, CloseWnd, this );
            m_entity.GetEventDispatcher().RemoveEventListener( EEventID.EntityChangePos_Event, _PosUpdate, this );
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        }
        Global.g_eventDispatcher.RemoveEventListener( EEventID.CameraChangePos_Event, _CameraChangePos, this );
        // Also drops the RoleLevelUp listener along with any other global listener owned by this
        // object.
        Global.g_eventDispatcher.RemoveEventListenerOfObj( this );
        gameObject.SetActive( false );
    }

    void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        // The 1.001 start value marks "not computed". Recomputed while above 1 and kept once at or
        // below 1. Example: reference 1920x1080, screen 1920x1080, match 0 gives 1.0.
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
    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null) {
            camera = Camera.main;
        }
        if (camera == null) {
            return Vector3.zero;
        }
        var localPos = camera.WorldToScreenPoint(wPos);
        // Converts bottom-left pixels to a centre-relative canvas offset. Example: height 1080, y
        // 270 gives -270 * stuiPoint.
        localPos.x = (localPos.x - scrWid * 0.5f) * stuiPoint;
        localPos.y = (localPos.y - scrHei * 0.5f) * stuiPoint;
        localPos.z = 0;
        return localPos;
    }

}

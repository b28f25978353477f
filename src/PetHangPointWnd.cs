using UnityEngine;
using Tower;
using Data.Beans;

/// <summary>
/// Pet name label coloured from the pet's config row. Position conversion is delegated to
/// HangPointManager.
/// </summary>
public class PetHangPointWnd : MonoBehaviour
{

    string m_name = string.Empty;
    RectTransform m_transform;
    ZUIText m_txtRoleName;
    int m_id;
    CEntity m_entity;
    bool m_isCameraPosChange;
    float stuiPoint = 1.001f;
    public UnityEngine.UI.CanvasScaler canvasScaler;
    GameObject Parasitifer;
    int scrWid;
    int scrHei;

    double m_wndId;

    bool m_bVisiable;

    public virtual void Init(IParam param)
    {

        var paramInof = (StaticParam.CPetEventParam)param;
        m_name = paramInof.m_name;
        m_id = paramInof.m_entityId;
        m_isCameraPosChange = false;
        m_entity = CEntityManager.GetInstance().GetEntity( m_id );
        if ( m_entity == null )
        {
            // With no entity, only the global camera listener is removed and the object is
            // deactivated.
            CloseWnd( null );
            return;
        }
        m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
        m_txtRoleName = transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        // Kept hidden until _changeName has applied the configured colour.
        m_txtRoleName.gameObject.SetActive(false);
        m_transform.anchoredPosition = WorldToScreenPoint( m_entity.GetShowObj().GetPosition("HPPos") );
        m_txtRoleName.text = m_name;
        m_entity.GetEventDispatcher().AddEventListener( EEventID.RemoveEntity, CloseWnd, this );
        m_entity.GetEventDispatcher().AddEventListener( EEventID.EntityChangePos_Event, _PosUpdate, this );
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        Global.g_eventDispatcher.AddEventListener( EEventID.CameraChangePos_Event, _CameraChangePos, this );
        _changeName(paramInof.m_templateId);
        m_transform.gameObject.SetActive(true);

        // Applies the current show mode once, then follows its changes.
        _OnIsShow(null);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.OnEntityShowModeChanged, _OnIsShow, this);
    }

    private void _OnIsShow(IParam obj)
    {
        if (!m_entity.IsShowMode)
        {
            m_transform.gameObject.SetActive(false);
        }
        else
        {
            if (!m_transform.gameObject.activeSelf)
            {
                m_transform.gameObject.SetActive(true);
            }
        }
    }

    void Update()
    {
        // Polled every frame. While the pet is inactive the text is emptied but the object stays
        // active. m_bVisiable starts false, so the first active frame rewrites the name.
        if (m_entity != null && m_entity is CPet)
        {
            bool b = (m_entity as CPet).IsActive();

            if (m_bVisiable != b)
            {
                if (b == false)
                {
                    if (m_txtRoleName != null) { m_txtRoleName.text = string.Empty; }
                }
                else
                {
                    if (m_txtRoleName != null) { m_txtRoleName.text = m_name; }
                }
                m_bVisiable = b;
            }
        }
    }

    void _PetChangeName(IParam data)
    {
        StaticParam.CPetEventParam mess = (StaticParam.CPetEventParam)data;
        int id = mess.m_entityId;
        // Events for other pets are ignored.
        if (id != m_entity.GetEntityID())
        {
            return;
        }
        m_name = mess.m_name;
        _changeName(mess.m_templateId);
    }

    void _changeName(int petId)
    {
        var petbean = ConfigBean.getBean<t_petBean, int>(petId);
        // Without a config row the previous colour is kept.
        if (petbean != null)
            m_txtRoleName.color = EntityToLuaTools.ParseColorFromHexString(petbean.t_pet_color);
        m_txtRoleName.text = m_name;
        m_txtRoleName.gameObject.SetActive(true);

    }

    void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        // Any reposition re-enables the text object.
        m_txtRoleName.gameObject.SetActive(true);
    }

    void _PosUpdate(IParam obj)
    {
        // Drops the one position event that follows a camera move, which already placed the label.
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        m_txtRoleName.gameObject.SetActive(true);
    }

    void CloseWnd(IParam obj)
    {
        if (m_entity != null)
        {
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }
        
        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this );
        // m_entity is kept, so a second CloseWnd removes the same listeners again.
        gameObject.SetActive( false );
    }

    /// <summary>
    /// 世界坐标转换到屏幕坐标
    /// </summary>
    /// <param name="camera">源当前的相机组件，默认为主相机</param>
    /// <param name="wPos">世界坐标</param>
    /// <returns></returns>
    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        return HangPointManager.GetInstance().WorldToScreenPoint(wPos, camera);
    }
}

/*
 * Keeps a name label pinned over a dropped goods entity on screen. Init takes the name and entity
 * from a goods event param and finds the WindowContent rect and its text. It then subscribes to
 * the entity's remove, move and model-change events and to the global camera-move event. Move
 * events and camera moves both recompute the rect's anchored position from the entity's
 * "diaoluo/sprite/HPPos" point through WorldToScreenPoint, which relies on calculateFix having
 * stored the screen size and UI scale. CloseWnd drops every subscription and hides the object.
 */
using Data.Beans;
using Tower;
using UnityEngine;
using UnityEngine.UI;

public class GoodHangPointWnd : MonoBehaviour
{
    private RectTransform m_transform;
    private ZUIText m_txtRoleName;
    private string m_name = string.Empty;
    private CEntity m_entity;
    public  CanvasScaler canvasScaler;
    private GameObject Parasitifer;
    /// <summary>
    /// Starts just above 1 so the first calculateFix call computes the canvas scale; calculateFix
    /// recomputes it only while it stays above 1.
    /// </summary>
    private float stuiPoint = 1.001f;
    private int scrWid;
    private int scrHei;
    private int m_wndId;
    private int m_id;
    private bool m_isCameraPosChange;

    public virtual void Init(IParam param)
    {
        // The cast throws InvalidCastException if any other IParam type is passed.
        StaticParam.CGoodEventParam t_param = (StaticParam.CGoodEventParam)param;
        m_name = t_param.m_name;
        m_entity = t_param.m_entity;
        m_isCameraPosChange = false;
        if (m_entity != null)
        {
            m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
            m_txtRoleName = transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
            // Hidden until _PosUpdate or _CameraChangePos sets a position and shows it.
            m_txtRoleName.gameObject.SetActive(false);
            CMap2DGridGo showObj = ((CGoods)m_entity).GetShowObj_();
            if (showObj != null)
                m_transform.anchoredPosition = WorldToScreenPoint(showObj.GetPosition("diaoluo/sprite/HPPos", false), null);
            calculateFix();

            m_txtRoleName.text = m_name;
            // The entity's removal closes this window; every registration here is keyed by this
            // object and undone in CloseWnd.
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
            _changeName();
            // Runs after calculateFix, so this placement uses the stored screen size and scale,
            // and it shows the label.
            _PosUpdate(null);
        }
        else
        {

        }
    }
    private void _changeName()
    {
        if (m_entity != null)
        {
            int quality = ((CGoods)m_entity).GetColor();
            // Quality 1 reads global config 10221 and quality 3 reads 10223; the string is a hex
            // colour without the leading #.
            string colorStr = ConfigBean.getBean<t_globalBean, int>(10221 + quality - 1).t_string_param;
            Color color = Color.white;
            ColorUtility.TryParseHtmlString("#" + colorStr, out color);
            m_txtRoleName.color = color;
            m_txtRoleName.text = m_name;
        }
        else
        {

        }
    }
    private void _CameraChangePos(IParam obj)
    {
        if (m_entity != null)
        {
            // Makes the next _PosUpdate skip once, because this handler has already placed the
            // label.
            m_isCameraPosChange = true;
            CMap2DGridGo showObj = ((CGoods)m_entity).GetShowObj_();
            m_transform.anchoredPosition = WorldToScreenPoint(showObj.GetPosition("diaoluo/sprite/HPPos", false), null);
            m_txtRoleName.gameObject.SetActive(true);
        }
        else
        {

        }
    }

    private void _PosUpdate(IParam obj)
    {
        // A camera move sets this flag; the first entity event after it only clears the flag and
        // leaves the position the camera handler set.
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        if (m_entity != null)
        {
            CMap2DGridGo showObj = ((CGoods)m_entity).GetShowObj_();
            // Without a display object there is no point to track, so the label stays where it
            // was.
            if (showObj == null)
                return;
            m_transform.anchoredPosition = WorldToScreenPoint(showObj.GetPosition("diaoluo/sprite/HPPos", false), null);
            m_txtRoleName.gameObject.SetActive(true);
        }
        else
        {

        }
    }
    private void CloseWnd(IParam obj)
    {
        if (m_entity != null)
        {
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveEntity, CloseWnd, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        }
        // The global camera listener is removed even when the entity is null.
        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        // Hidden, not destroyed.
        gameObject.SetActive(false);
        Debug.Log("挂点 Good 归还 " + m_name);
    }

    private void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;


        // Screen size is refreshed on every call, but the scale is only recomputed while it is
        // above 1 and a CanvasScaler is assigned.
        if (stuiPoint <= 1 || canvasScaler == null)
            return;
        // Blends the width and height ratios by matchWidthOrHeight: a 1280x720 reference on a
        // 1920x1080 screen with match 0.5 gives 0.5*0.667 + 0.5*0.667 ≈ 0.667.
        stuiPoint = (1 - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) +
                    canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
    }

    private Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {

        if (camera == null)
            camera = Camera.main;

        if (camera == null)
        {
            // Without a camera there is no projection, and callers set anchoredPosition to zero.
            return Vector3.zero;
        }

        var v = camera.WorldToScreenPoint(wPos);

        // Moves the origin from the screen's bottom-left corner to its centre, then scales pixels
        // to canvas units: on a 1920x1080 screen with scale 0.667, pixel x 1460 becomes (1460 -
        // 960) * 0.667 ≈ 333.
        v.x = (v.x - scrWid * 0.5f) * stuiPoint;
        v.y = (v.y - scrHei * 0.5f) * stuiPoint;

        // Depth is dropped so the result works as a flat anchored position.
        v.z = 0;

        return v;
    }
}

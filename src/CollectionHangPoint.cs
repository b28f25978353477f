/*
 * Keeps a name label above a collectable entity on screen. Init reads the entity and name from a
 * CNPCHangPointParam, caches the screen size and UI scale, finds the label nodes and subscribes to
 * entity and global events. The label is moved to the entity's "HPPos" point when the entity moves
 * or changes model, or when the global camera event fires. A flag set by the camera handler makes
 * the next entity position event skip, because the label was just placed. CloseWnd unsubscribes,
 * hides the object and drops the entity, so Init must run again before the object is reused.
 */
using UnityEngine;
using UnityEngine.UI;
using Tower;

/**@brief 采集物的挂点物件
 */
public class CollectionHangPoint : MonoBehaviour
{
    //物体是影子
    private GameObject Parasitifer;

    //头顶挂件
    private RectTransform m_transform;

    //角色名称
    private ZUIText m_txtRoleName;

    //物体血量
    private GameObject m_proBarHp;
    private ZUIProgressBar m_progressBarHp;

    private CEntity m_entity;
    private int m_id;

    //挂件名称
    private string m_name = string.Empty;

    //屏幕大小
    private int scrWid;
    public UnityEngine.UI.CanvasScaler canvasScaler;
    private int scrHei;

    //界面缩放系数 比例由大变小
    float stuiPoint = 1.001f;

    private bool m_flag;
    private float m_time;
    private float m_totalTime;

    //是否相机在移动，相机移动时不做挂件移动计算
    private bool m_isCameraPosChange = false;

    public void Init(int id, IParam param)
    {
        // The param must be a CNPCHangPointParam whose obj is a CEntity; an 'as' cast of any other
        // type yields null, and the lines below then dereference it.
        CNPCHangPointParam p = param as CNPCHangPointParam;
        m_entity = p.obj as CEntity;
        m_name = p.npcName;
        m_id = id;
        m_isCameraPosChange = false;
        ///计算缩放参数
        calculateFix();

        m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
        m_txtRoleName = transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        // Places the label once during Init, so it is positioned before any move event arrives.
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
        
        m_txtRoleName.text = m_name;
        
        m_flag = true;
        // Every entity listener is registered with this as owner, which lets CloseWnd remove them
        // all with a single RemoveEventListenerOfObj call.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.CollectionHangPointActice, _Active, this);


        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);

        // This listener sits on the global dispatcher, so CloseWnd has to remove it separately
        // from the entity listeners.
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
    }


    private void _Active(IParam obj)
    {
        BoolParam param = obj as BoolParam;
        // Only WindowContent is toggled; this component stays active, so position events keep
        // updating the label while it is hidden.
        m_transform.gameObject.SetActive(param.value);
    }

    private void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    public void Update()
    {
        
    }

    private void _PosUpdate(IParam obj)
    {
        // The camera handler has already placed the label, so the first entity position event
        // after it only clears the flag and returns.
        if(m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos", false));
    }

    //计算头顶挂点位置
    private Vector3 WorldToScreenPoint(Vector3 wPos,Camera camera = null)
    {
        if(camera == null){
            camera = Camera.main;
        }

        if(camera == null)
        {
            // With no camera, the label goes to the zero offset.
            return Vector3.zero;
        }

        Vector3 pos = camera.WorldToScreenPoint(wPos);
        pos.x = (pos.x - scrWid * 0.5f) * stuiPoint;
        // The screen point is made relative to the screen centre and then scaled; e.g. on a
        // 1920x1080 screen, screen point (1200, 700) becomes (240, 160) before it is multiplied by
        // stuiPoint.
        pos.y = (pos.y - scrHei * 0.5f) * stuiPoint;
        pos.z = 0;
        return pos;
    }

    /**角色死亡的，退出时隐藏角色头上信息*/
    private void CloseWnd(IParam obj)
    {
        m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);

        Global.g_eventDispatcher.RemoveEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        gameObject.SetActive(false);
        m_entity = null;
    }

    /**获取头顶颜色*/
    private void _GetColor()
    {
    }

    /**用于UGUI中编辑和运行两种情况缩放的计算系数计算*/
    void calculateFix()
    {
        scrWid=Screen.width;
        scrHei = Screen.height;
        if(stuiPoint>1.0f && canvasScaler!=null)
        {
            // Blends the width and height ratios by matchWidthOrHeight; e.g. reference 1280x720 on
            // a 1920x1080 screen with match 0.5 gives 0.5*0.667 + 0.5*0.667 ≈ 0.667.
            stuiPoint = (1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) + canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
        }
    }

}

/*
 * Keeps a screen-space marker with the NPC's name and two task markers over one NPC, placed at the
 * model's "HPPos" point as seen by the main camera. Init must run first: it finds the child
 * objects, reads the starting task state from Lua, computes the screen scale and subscribes to the
 * NPC's own dispatcher and to the global one. Later events update the markers or the position. The
 * NPC's RemoveEntity event runs CloseWnd, which unsubscribes from both dispatchers and hides the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using Tower;

public class NPCHangPoint : MonoBehaviour
{
    private GameObject m_canActTaskStateGo;
    private GameObject m_canSubmitTaskStateGo;
    private ZUIText m_txtName;
    private int m_entityId;
    private int m_spawerId;
    private CNPC m_entity;
    /// <summary>
    /// Last task state shown, so an interaction-flag change can redraw the markers without asking
    /// Lua again.
    /// </summary>
    private TaskState m_taskState;
    private RectTransform m_rectTrans;
    private int scrWid;
    private int scrHei;
    public  CanvasScaler canvasScaler;
    /// <summary>
    /// Set by a camera move so that _PosUpdate skips one entity event.
    /// </summary>
    private bool m_isCameraPosChange = false;
    public void Init(int id,IParam param)
    {
        m_canActTaskStateGo = transform.Find("WindowContent/hang/canAcceptState").gameObject;
        m_canSubmitTaskStateGo = transform.Find("WindowContent/hang/canSubmitState").gameObject;
        m_txtName = transform.Find("WindowContent/hang/txtRoleName").GetComponent<ZUIText>();
        m_rectTrans = transform.Find("WindowContent").GetComponent<RectTransform>();
        CNPCHangPointParam param2 = param as CNPCHangPointParam;
        m_txtName.text = param2.npcName;
        m_entity = param2.obj as CNPC;
        m_entityId = param2.npcEntityId;
        m_spawerId = param2.spawerId;

        // Lua numbers arrive as double and are truncated to an int before becoming a TaskState.
        int state = (int)LuaBrigde.GetInstance().CallLua<double>("GetNpcTaskState", m_spawerId);
        _RefreshTaskStateView((TaskState)state);

        // Must come before the first projection, because it fills scrWid and scrHei, which stay 0
        // until then.
        calculateFix();
        Vector3 pos = m_entity.GetShowObj().GetPosition("HPPos");
        m_rectTrans.anchoredPosition = WorldToScreenPoint(pos);
        // Registering with this as owner lets CloseWnd remove every listener with one call per
        // dispatcher.
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NpcTaskStateChange, _OnNpcTaskStateChange, this);
        Tower.Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        Tower.Global.g_eventDispatcher.AddEventListener(EEventID.NpcInteractionFlageChange, _OnNpcInteractionFlagChange, this);
    }

    void _OnNpcTaskStateChange(IParam p)
    {
        ThreeParam<int, int, int> param = p as ThreeParam<int,int, int>;
        // The event carries the spawner id first and the new state second; events for other
        // spawners are ignored.
        if (param.value1 != m_spawerId)
            return;
        _RefreshTaskStateView((TaskState)param.value2);
    }

    void _OnNpcInteractionFlagChange(IParam p)
    {
        OneParam<int> param = p as OneParam<int>;
        if (param.value != m_entityId)
            return;
        _RefreshTaskStateView(m_taskState);
    }

    void _RefreshTaskStateView(TaskState state)
    {
        m_taskState = state;
        // The accept marker also shows whenever the interaction flag is 1; the submit marker
        // covers both Doing and Finish.
        m_canActTaskStateGo.SetActive(state == TaskState.CanAccept || m_entity.GetInteractionFlag() == 1);
        m_canSubmitTaskStateGo.SetActive(state == TaskState.Finish || state == TaskState.Doing);
    }
    private void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        m_rectTrans.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
    }
    private void _PosUpdate(IParam obj)
    {
        // The camera handler has already placed the marker, so one following entity event is
        // dropped and the flag is cleared.
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_rectTrans.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
    }
    private Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        if (camera == null)
        {
            return Vector3.zero;
        }
        Vector3 p = camera.WorldToScreenPoint(wPos);
        // Pixels measured from the bottom-left origin become canvas units measured from the screen
        // centre: a 1280x720 screen with stuiPoint 1.5 maps (960, 540) to (480, 270).
        p.x = (p.x - scrWid * 0.5f)*stuiPoint;
        p.y = (p.y - scrHei * 0.5f)*stuiPoint;
        p.z = 0;
        return p;
    }
    void CloseWnd(IParam obj)
    {
        m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        gameObject.SetActive(false);
        m_entity = null;
        Debug.Log("挂点 Npc 归还 " + m_entityId);
    }
    private enum TaskState
    {
        NONE = 0,
        CanAccept = 1,
        Doing = 2,
        Finish = 3,
    }

    private float stuiPoint = 1.001f;
    private void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1 && canvasScaler != null)
        {
            // Blends the reference-to-screen ratios by matchWidthOrHeight: reference 1920x1080,
            // screen 1280x720 and match 0.5 give 0.5*1.5 + 0.5*1.5 = 1.5. The initial 1.001 passes
            // the > 1 test, but a result at or below 1 is kept by later calls.
            stuiPoint = (1 - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) +
                        (canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.y / scrHei);
        }
    }
}

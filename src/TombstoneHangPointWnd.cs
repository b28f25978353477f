using UnityEngine;
using Tower;
using System;

/// <summary>
/// Boss tombstone label showing the killer and a countdown to respawn, refreshed by a repeating
/// timer.
/// </summary>
public class TombstoneHangPointWnd : MonoBehaviour
{
    CCollection m_entity;
    RectTransform m_transform;
    int m_bossId = 0;
    int m_bossType = 0;
    ZUIText m_txtName;
    ZUIText m_txtTime;
    ulong m_timerId;
    String m_bossKillTime = "0";
    int m_refreshTime = 0;
    String m_name = string.Empty;
    String m_killedPlayerName = string.Empty;
    int scrWid;
    int scrHei;
    public UnityEngine.UI.CanvasScaler canvasScaler;
    float stuiPoint = 1.001f;
    bool m_isCameraPosChange;
    public void Init(IParam param)
    {
        m_txtName = transform.Find("WindowContent/hang/txtName").GetComponent<ZUIText>();
        m_txtTime = transform.Find("WindowContent/hang/txtTime").GetComponent<ZUIText>();
        m_transform = transform.Find("WindowContent").GetComponent<RectTransform>();
        // Each Init overwrites this shared static with its own parameter.
        StaticParam.tombstoneParam = param as StaticParam.CTombstoneParam;
        var entity = CEntityManager.GetInstance().GetEntity(StaticParam.tombstoneParam.entityId);
        // Either early return leaves the window with no listeners and no timer.
        if (entity == null) return;
        m_entity = entity as CCollection;
        if (m_entity == null) return;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
        m_bossId = StaticParam.tombstoneParam.bossId;
        m_bossType = StaticParam.tombstoneParam.bossType;
        m_bossKillTime = LuaBrigde.GetInstance().CallLua<String>("GetBossKillTime", m_bossType, m_bossId);
        m_killedPlayerName = LuaBrigde.GetInstance().CallLua<String>("GetBossKillPlayerName", m_bossType, m_bossId);
        // The Lua value arrives as a double and is truncated to whole seconds.
        m_refreshTime = (int)LuaBrigde.GetInstance().CallLua<double>("GetBossRefreshTime", m_bossId);
        m_name = LuaBrigde.GetInstance().CallLua<String>("GetBossName", m_bossId);
        m_txtName.text = m_name;
        calculateFix();
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveEntity, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveCollection, CloseWnd, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _PosUpdate, this);
        m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, _PosUpdate, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.CameraChangePos_Event, _CameraChangePos, this);
        _showCountDown();
    }

    void _showCountDown()
    {
        // Cancels the previous timer so only one countdown ticks.
        if (m_timerId != 0)
        {
            CTimerManager.GetInstance().RemoveId(m_timerId);
            m_timerId = 0;
        }
        // The id is kept so CloseWnd can remove the timer.
        m_timerId = CTimerManager.GetInstance().AddTimer(0, 1, -1, this, _CountDownTime, null);
    }

    void _CountDownTime(IParam param)
    {
        // "0", also the field's initial value, means no kill is recorded, so the window closes. A
        // non-numeric string makes long.Parse throw.
        long dieTimeStamp = long.Parse(m_bossKillTime);
        if (dieTimeStamp == 0)
        {
            CloseWnd(null);
            return;
        }
        // Refresh seconds become milliseconds added to the kill stamp; the negated delta is the
        // time left, cut to whole seconds. Example: refresh 300 adds 300000. A zero or negative
        // result closes the window.
        int time = -(int)(TimeUtils.CalculateDelta(dieTimeStamp + m_refreshTime * 1000) / 1000);
        if (time <= 0)
        {
            m_txtTime.text = "00:00:00";
            CloseWnd(null);
            return;
        }
        m_txtTime.text = _FormatTime(time);
    }

    String _FormatTime(int time)
    {
        // Example: 3725 gives 01:02:05. Hours are not wrapped at 24, so 90000 gives 25:00:00.
        int hour = time / 3600;
        int minute = (time / 60) % 60;
        int seccond = time % 60;
        string hourStr;
        string minuStr;
        string seccStr;
        if (hour < 10)
        {
            hourStr = "0" + hour;
        }
        else
        {
            hourStr = "" + hour;
        }
        if (minute < 10)
        {
            minuStr = "0" + minute;
        }
        else
        {
            minuStr = "" + minute;
        }
        if (seccond < 10)
        {
            seccStr = "0" + seccond;
        }
        else
        {
            seccStr = "" + seccond;
        }
        return string.Format("击杀者:{0}\n{1}:{2}:{3}后刷新", m_killedPlayerName,  hourStr, minuStr, seccStr);
    }

    void _CameraChangePos(IParam obj)
    {
        m_isCameraPosChange = true;
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
    }

    void _PosUpdate(IParam obj)
    {
        if (m_isCameraPosChange)
        {
            m_isCameraPosChange = false;
            return;
        }
        m_transform.anchoredPosition = WorldToScreenPoint(m_entity.GetShowObj().GetPosition("HPPos"));
    }

    Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }
        if (camera == null)
        {
            return Vector3.zero;
        }
        var localPos = camera.WorldToScreenPoint(wPos);
        localPos.x = (localPos.x - scrWid * 0.5f) * stuiPoint;
        localPos.y = (localPos.y - scrHei * 0.5f) * stuiPoint;
        localPos.z = 0;
        return localPos;
    }

    void CloseWnd(IParam obj)
    {
        UnityEngine.Debug.Log("------------------------>>>>>>>>关闭倒计时窗口");
        CTimerManager.GetInstance().RemoveId(m_timerId);
        m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        // Removes every global listener this object registered, not only the camera one.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        gameObject.SetActive(false);
    }

    void calculateFix()
    {
        scrWid = Screen.width;
        scrHei = Screen.height;
        if (stuiPoint > 1.000f && canvasScaler != null)
        {
            stuiPoint = (1f - canvasScaler.matchWidthOrHeight) * (canvasScaler.referenceResolution.x / scrWid) +
                       canvasScaler.matchWidthOrHeight * (canvasScaler.referenceResolution.y / scrHei);
        }
    }
}

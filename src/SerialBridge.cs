/*
 * Static entry points let Lua drive the serial manager: play, stop, pause, resume, seek and
 * queries pass straight through. The loading-screen path keeps shared static state: the name of
 * the loading serial, a start time in milliseconds, and one pending completion callback.
 * SerialLoading starts the serial and records the start time. HideSerialLoading stops it only once
 * at least 3 seconds have passed, retrying every 0.3 s until then. The manager's end callback
 * resets the start time, runs and clears the pending callback, and shows the UI again.
 */
using System;
using LuaInterface;
using Tower;

/**@Brief
 *暴露给Lua的CS接口封装*/
public class SerialBridge
{
    //正在播放的序列动画名称
    private static string serial = null;

    //序列动画播放完成后回调
    private static System.Action actCb = null;

    private static System.Action rw = null, rx = null;

    //序列动画加载开始的时间
    private static long m_serialBeginTime = -1;

    public static void Play(string serialName, bool async, LuaFunction func, object param, bool fadeIn, bool fadeOut)
    {

        // The Lua function is called with param first and the serial name second.
        CSerialManager.GetInstance().Play(serialName, () => {
           if(func != null)
            {
                func.BeginPCall();
                func.Push(param);
                func.Push(serialName);
                func.PCall();
                func.EndPCall();
            }
        }, async, fadeIn, fadeOut);
    }

    /**序列动画停止播放*/
    public static void Stop()
    {
        CSerialManager.GetInstance().Stop();
    }

    /**暂停序列动画*/
    public static void Pause()
    {
        CSerialManager.GetInstance().Pause();
    }

    //恢复序列动画
    public static void Resume()
    {
        CSerialManager.GetInstance().Resume();
    }

    //序列动画是否正在播放
    public static bool IsPlaying(bool orResume)
    {
        return CSerialManager.GetInstance().IsPlaying(orResume);
    }

    //当前序列动画的播放时间
    public static float GetCurrentSerialDuration()
    {
        return CSerialManager.GetInstance().GetCurrentSerialDuration();
    }

    //跳转序列播动画播放时间
    public static void JumpToTime(float time)
    {
        CSerialManager.GetInstance().JumpToTime(time);
    }

    //加载界面
    public static void SerialLoading(bool hideUI, string serialName = "s_loading_01")
    {
        // A request for the serial that is already loading is ignored, so it is not restarted.
        if (serial == serialName)
            return;

        //假如有需要隐藏UI
        if (hideUI)
            LuaBrigde.GetInstance().CallLua("ToggleAllUI", false);

        string name = serialName.ToLower();
        serial = name;

        // Plays without async or fades. At its end the name is cleared unless a newer loading
        // replaced it; _OnSerialEnd clears the start time, runs the stored callback and shows
        // all UI again.
        CSerialManager.GetInstance().Play(
            serialName,
            () => { if (serial == name) serial = null; _OnSerialEnd(); },
            false,
            false,
            false);

        // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds.
        m_serialBeginTime = DateTime.Now.Ticks / 10000;
    }

    /**加载界面*/
    public static void SerialLoadingWithCb(bool hideUI, string serialName = "s_loading_01", System.Action callback = null)
    {
        // Only one callback is held; a later call replaces one that has not run yet.
        actCb = callback;
        SerialLoading(hideUI, serialName);
    }

    public static void SerialLoadingWithLuaCb(bool hideUI, string serialName, LuaFunction func, object param)
    {
        actCb = () => {
            if (func != null) {
                func.BeginPCall ();
                func.Push (param);
                func.PCall ();
                func.EndPCall ();
            }
        };
        SerialLoading(hideUI, serialName);
    }

    /**开始隐藏加载界面*/
    public static void HideSerialLoading()
    {
        // While the default loading serial is the current one, hiding does nothing.
        if (serial == "s_loading_01")
            return;

        //序列动画已结束
        if ( m_serialBeginTime < 0)
            return;

        float ban = 3000;  //ms
        long s = DateTime.Now.Ticks / 10000; //ms

        //如果加载时间过短,加载界面不会快速消失
        if ( s - m_serialBeginTime < ban)
            CoroutineManager.Singleton.delayedCall(0.3f, HideSerialLoading);
        else
            Stop();
    }
    
    private static void _OnSerialEnd()
    {
        // Resetting to -1 makes later HideSerialLoading calls return early.
        m_serialBeginTime = -1;
        
        if (actCb != null)
            actCb();
        
        // Cleared after running, so each callback fires at most once.
        actCb = null;
        
        LuaBrigde.GetInstance().CallLua("ToggleAllUI", true);
    }
}

using UnityEngine;

/// <summary>
/// Calls the Android side of the SDK bridges (CALBEBEX, SelroTor, ValvaNixSDK, PGMPSDK) by method
/// name. This desktop player has no Java side: a call that returns a value gets default(T), and the
/// SDK's answers come as the Java side sends them, by method name to the object named in
/// gameInitSuccess. Nobody signs in or pays here: a login is answered onLoginFailed, a pay
/// onPayFailed with the pay's own data.
/// </summary>
public class AndroidCallObject
{
    private static AndroidCallObject s_instance;

    private string m_listenerName;

    public static AndroidCallObject Singleton
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new AndroidCallObject();
            }
            return s_instance;
        }
    }

    public void AndroidCallMethod(string method, params object[] args)
    {
        if (method == "gameInitSuccess")
        {
            m_listenerName = (string)args[0];
        }
        else if ((method == "pay" || method == "login") && m_listenerName != null)
        {
            // An object that is gone gets nothing, as with UnitySendMessage.
            GameObject listener = GameObject.Find(m_listenerName);
            if (listener != null)
            {
                listener.SendMessage(method == "pay" ? "onPayFailed" : "onLoginFailed", method == "pay" ? args[0] : "not signed in");
            }
        }
    }

    public T AndroidCallMethod<T>(string method, params object[] args)
    {
        return default(T);
    }
}

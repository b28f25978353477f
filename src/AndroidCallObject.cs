/// <summary>
/// Calls the Android side of the SDK bridges (CALBEBEX, SelroTor, ValvaNixSDK, PGMPSDK) by method
/// name. This desktop player has no Java side: a call does nothing and a call that returns a value
/// gets default(T).
/// </summary>
public class AndroidCallObject
{
    private static AndroidCallObject s_instance;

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
    }

    public T AndroidCallMethod<T>(string method, params object[] args)
    {
        return default(T);
    }
}

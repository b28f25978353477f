/*
 * Marks the root of an instantiated window so any object inside it can find its BaseWindow.
 * GetOwnerWindow checks the object itself and then its ancestors, and returns null when none has a
 * holder.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class WindowHolder : MonoBehaviour
{
    public BaseWindow Window { get; internal set; }

    public void Start()
    {
    }

    public static BaseWindow GetOwnerWindow(GameObject obj)
    {
        WindowHolder holder = obj.GetComponent<WindowHolder>();
        if (null != holder)
            return holder.Window;
        holder = obj.GetComponentInParent<WindowHolder>();
        if (null != holder)
            return holder.Window;
        return null;
    }
}

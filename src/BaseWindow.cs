/*
 * Base component for a UI window that WindowManager instantiates and opens. create runs once after
 * the window is placed on its layer: it caches components, fires onOpen, then plays an optional
 * WindowEffect whose end triggers onOpenEffectEnd. Child windows opened through OpenChild are kept
 * in childMap by integer slot and get this window as ParentWindow. Closing unregisters the
 * instance name from the manager, runs onClose and clearComponnents, and destroys the GameObject,
 * after the hide effect when one exists. OnDestroy then closes open children and shows the parent
 * again, which undoes a hideOwn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BaseWindow : MonoBehaviour
{
    protected Dictionary<int, BaseWindow> childMap = new Dictionary<int, BaseWindow>();
    public BaseWindow ParentWindow { get; protected set; }
    public bool IsOpen { get; protected set; }
    public UILayer Layer { get; internal set; }
    public string WinName { get; internal set; }

    public BaseWindow GetChild(int id = 0)
    {
        if (childMap.ContainsKey(id))
            return childMap[id];
        return null;
    }

    /// <summary>
    /// Called by WindowManager.Open after Layer has been set. IsOpen is set before the hooks, so
    /// onOpen and the effect callback already see the window as open.
    /// </summary>
    internal void create(string name)
    {
        WinName = name;
        IsOpen = true;
        cacheComponnents();
        onOpen();
        var ef = GetComponent<WindowEffect>();
        if (null != ef)
            ef.Show(onOpenEffectEnd);
    }

    protected virtual void cacheComponnents()
    {
    }

    protected virtual void clearComponnents()
    {
    }

    protected virtual void onOpen() { }
    protected virtual void onOpenEffectEnd() { }
    protected virtual void onCloseEffectBegin() { }
    protected virtual void onClose() { }


    protected virtual void onShow() { }
    protected virtual void onHide() { }

    private void show()
    {
        if (null != this.gameObject && !this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            onShow();
        }
    }

    private void hide()
    {
        if (null != this.gameObject && this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            onHide();
        }
    }

    /// <summary>
    /// 销毁这个窗口
    /// </summary>
    public void Close()
    {
        // The name leaves the manager at once, before any hide effect ends, so the same instance
        // name can be opened again while this one is still animating out.
        WindowManager.Singleton.removeRef(WinName);
        var ef = GetComponent<WindowEffect>();
        if (null != ef)
            ef.Hide(() =>
            {
                // Teardown is skipped if IsOpen was cleared in the meantime; OnDestroy is what
                // clears it.
                if (IsOpen)
                {
                    onClose();
                    clearComponnents();
                    DestroyImmediate(this.gameObject);
                }
            });
        else
        {
            onClose();
            clearComponnents();
            DestroyImmediate(this.gameObject);
        }
    }

    public virtual void OnRecieveMessage(int msgId, params object[] data) { }

    /// <summary>
    /// Runs on any destruction, not only through Close. Children are closed through the manager,
    /// the name is unregistered again (removeRef ignores names it lacks), and a parent hidden with
    /// hideOwn becomes active again.
    /// </summary>
    protected virtual void OnDestroy()
    {
        IsOpen = false;
        foreach (var w in childMap.Values)
        {
            if (null != w && w.IsOpen)
                WindowManager.Singleton.Close(w.WinName);
        }
        childMap.Clear();
        WindowManager.Singleton.removeRef(WinName);
        if (null != ParentWindow)
            ParentWindow.show();
        ParentWindow = null;
    }

    public T OpenChild<T>(string childName, string insName = "", bool hideOwn = false, int id = 0) where T : BaseWindow
    {
        // Each id holds one child. For example, calling OpenChild twice with id 0 closes the first
        // child before the second opens.
        if (childMap.ContainsKey(id))
        {
            if (null != childMap[id] && childMap[id].IsOpen)
                WindowManager.Singleton.Close(childMap[id].WinName);
            childMap.Remove(id);
        }

        // The child goes on the parent's layer and is never made a layer root.
        T win = WindowManager.Singleton.Open<T>(childName, Layer, insName, false, string.Empty);
        win.ParentWindow = this;
        childMap.Add(id, win);
        if (hideOwn)
            hide();
        return win;
    }

    public void OpenChild(string childName, string insName = "", bool hideOwn = false, int id = 0)
    {
        OpenChild<BaseWindow>(childName, insName, hideOwn, id);
    }
}

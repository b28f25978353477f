/*
 * Base class for one list cell: the GameObject it is drawn on and its index, both settable only
 * within the assembly, plus an argument array set by SetParam. Subclasses fill the empty hooks and
 * read arguments through GetParam. recycle drops the arguments and the object, which makes
 * IsShowing false.
 */
using UnityEngine;
using System;

public class ZUIListCellView
{
    /// <summary>
    /// 显示对象
    /// </summary>
    public GameObject ShowObj { get; internal set; }

    //是否正在显示
    public bool IsShowing { get { return ShowObj != null; } }

    /// <summary>
    /// 返回Index(position)
    /// </summary>
    public int Index { get; internal set; }

    //存储的参数数据组
    protected object[] datas;

    /// <summary>
    /// 获取某个子对象（注意不包括孙子）
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    protected Transform getChild(string name)
    {
        return ShowObj.transform.Find(name);
    }

    public virtual void CacheComponents() { }

    public virtual void ClearComponents() { }

    public virtual void Show() { }

    public virtual void Refresh() { }

    public virtual void Hide() { }

    /// <summary>
    /// 获得显示参数
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="idx"></param>
    /// <returns></returns>
    public T GetParam<T>(int idx = 0)
    {
        // A null array or an index past the end logs an error and returns default(T); a stored
        // value of another type throws on the cast, for example a boxed int read as long.
        if (datas != null && datas.Length > idx)
        {
            return (T)datas[idx];
        }
        Debug.LogError("idx越界，返回默认值");
        return default(T);
    }

    public object[] GetParams()
    {
        return datas;
    }

    public void SetParam(params object[] data)
    {
        this.datas = data;
    }

    internal void recycle()
    {
        this.datas = null;
        this.ShowObj = null;
    }
}

/*
 * Acts as a thin singleton front over ResManager: each method forwards to the matching ResManager
 * call, and most of those taking a name log an error and stop when the name is null or empty.
 * Request wraps the caller's callback so it runs only when a callback was given and the optional
 * checker, called with its argument, approves at the time loading completes.
 */
using System;
using UnityEngine;
/// <summary>
/// 资源管理
/// </summary>
namespace Tower
{
    public class Resource : SingletonTemplate<Resource>
    {
        //构造函数
        public Resource()
        {
        }
        public void Request(string resName, Action<string> callback, ResourceChecker checkFunc = null, IParam checkArg = null)
        {
            if (string.IsNullOrEmpty(resName))
            {
                Debuger.Err("ReturnObj资源名字无效" + resName);
                return;
            }
            // The checker runs inside the completion callback, so it judges the state when the
            // resource arrives, not when it was requested; a false result drops the callback
            // without any log.
            ResManager.Singleton.Request(resName, (res) =>
            {
                if (callback != null)
                {
                    // 如果有检查方法，那么要检查，没有检查方法默认触发.
                    if (checkFunc == null || checkFunc(checkArg))
                    {
                        callback(res);
                    }
                }
                }, true);
  
        }
        //资源是否已加载.
        public bool IsLoaded(string resName)
        {
            return ResManager.Singleton.IsLoaded(resName);
        }
        //资源是否存在缓存.
        public bool HasCache(string resName)
        {
            return ResManager.Singleton.HasCache(resName);
        }
        //得到已经加载的资源
        public UnityEngine.Object GetLoadedObj(string resName,string realName = null, Type rType = null)
        {
            if (string.IsNullOrEmpty(resName))
            {
                Debuger.Err("ReturnObj资源名字无效" + resName);
                return null;
            }
            return ResManager.Singleton.GetLoadedObj(resName, realName, rType);
        }

        //同步资源获取的内容回收
        public void RecycleObj(UnityEngine.Object obj)
        {
            ResManager.Singleton.RecycleObj(obj);
        }
        //同步加载资源
        public object LoadObjSync(string resName,string realName = null, Type rType = null)
        {
            if (string.IsNullOrEmpty(resName))
            {
                Debuger.Err("ReturnObj资源名字无效" + resName);
                return null;
            }
            return ResManager.Singleton.LoadObjSync(resName, realName, rType);
        }

        /// <summary>
        /// Returns obj.
        /// </summary>
        public void ReturnObj(string resName)
        {
            if (string.IsNullOrEmpty(resName))
            {
                Debuger.Err("ReturnObj资源名字无效" + resName);
                return;
            }
            ResManager.Singleton.ReturnObj(resName);
        }
        /// <summary>
        /// Returns obj And CGc it.
        /// </summary>
        public void GCObj(string resName)
        {
            if (string.IsNullOrEmpty(resName))
            {
                Debuger.Err("ReturnObj资源名字无效" + resName);
                return;
            }
            ResManager.Singleton.GCObj(resName);
        }

        /// <summary>
        /// Returns whether a finished load should still be delivered, and receives the argument
        /// passed alongside it to Request.
        /// </summary>
        public delegate bool ResourceChecker(IParam param);
    }
}

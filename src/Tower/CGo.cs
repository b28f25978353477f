/*
 * Wraps a scene node whose Unity GameObject is loaded asynchronously through the resource asker.
 * Until the real object arrives, an optional temporary object is loaded synchronously and shown in
 * its place. Every setter records its value in a field. When no real object exists yet, the setter
 * queues a CViewCmd instead of acting. The temporary object runs each queued command once, and the
 * real object replays all of them when _OnResCallBack delivers it. Parenting works in both
 * directions: a child's SetParent calls the parent's AddChild, which waits on the parent's own
 * queue, and _OnParentSet then replays local position or rotation commands. Unload must run before
 * FakeDtr, and calling Load again swaps the model and hangs the recorded children back on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Tower.Resource;

namespace Tower
{
    /// <summary>
    /// 所有场景节点的Unity GameObject对象的包装类
    /// </summary>
    public class CGo : CResourceAsker
    {
        /// <summary>
        /// 当前Go被使用的情况
        /// </summary>
        protected int m_refNum = 0;

        /// <summary>
        /// 真正的显示对象
        /// </summary>
        protected GameObject m_viewObj = null;

        /// <summary>
        /// 正式对象还没加载出来时的临时对象
        /// </summary>
        protected GameObject m_temObj = null;

        /// <summary>
        ///  创建时是否使用localPosition
        /// </summary>
        protected bool m_isPosLocal = false;
        /// <summary>
        /// 父节点对象
        /// </summary>
        protected CGo m_parentGo = null;

        /// <summary>
        /// 对象模型路径
        /// </summary>
        protected string m_goResName = null;
        /// <summary>
        /// 临时模型路径
        /// </summary>
        protected string m_temResName = null;

        /// <summary>
        /// 数值相关命令队列
        /// </summary>
        protected List<CViewCmd> m_commands = new List<CViewCmd>();
        /// <summary>
        /// Holds the commands added while the real object is missing. These are the same instances
        /// kept in m_commands. They run once on the temporary object and are then cleared, while
        /// m_commands keeps them for the real object.
        /// </summary>
        protected List<CViewCmd> m_temCommands = new List<CViewCmd>();

        /// <summary>
        /// 父节点改变要重设的命令队列
        /// </summary>
        protected List<CViewCmd> m_parentChangeCommands = new List<CViewCmd>();

        /// <summary>
        /// 世界坐标
        /// </summary>
        protected Vector3 m_position = Vector3.zero;

        /// <summary>
        /// 相对父节点坐标
        /// </summary>
        protected Vector3 m_localPos = Vector3.zero;

        /// <summary>
        /// 缩放 表现大小 不参与逻辑计算
        /// </summary>
        protected Vector3 m_scale = Vector3.one;

        /// <summary>
        /// 模型本身 (1, 1,1) 标准大小
        /// </summary>
        protected Vector3 m_orgScale = Vector3.one;

        /// <summary>
        /// 欧拉角坐标
        /// </summary>
        protected Vector3 m_rotation = Vector3.zero;

        /// <summary>
        /// 方向
        /// </summary>
        protected Vector3 m_direction = Vector3.forward;
        /// <summary>
        /// 方向旋转前的方向
        /// </summary>
        protected Vector3 m_lastDirection = Vector3.forward;

        /// <summary>
        /// 子节点
        /// </summary>
        protected Dictionary<CGo, String> m_children = new Dictionary<CGo, string>();
        /// <summary>
        /// 记录的点路径
        /// </summary>
        protected Dictionary<String, Transform> m_points = new Dictionary<string, Transform>();

        // 模型方向旋转
        protected float m_dirTimerLerpTime = 0;
        /// <summary>
        /// Slerp progress added on each timer tick, equal to 0.017 / tween. For example, a tween of
        /// 0.1 gives 0.17 per tick, so progress reaches 1.02 on the sixth tick.
        /// </summary>
        protected float m_dirTimerLerpScale = 0;
        /// <summary>
        /// Id of the running direction tween timer. Zero means no tween is running.
        /// </summary>
        protected ulong m_dirTimerId = 0;

        /// <summary>
        /// True from Load until the main resource has been handled. IsLoaded reads it, and the
        /// default checker _ResAskChecker returns it to _AskRes.
        /// </summary>
        protected bool m_needRes = false;
        /// <summary>
        /// Invoked at the end of _OnResCallBack. FakeCtr and Unload both set it to null.
        /// </summary>
        protected Action<CGo> m_callBack = null;

        public CGo()
        {
        }

        /// <summary>
        /// Resets the bookkeeping for reuse. The object references and transform fields are not
        /// touched here; Unload resets them.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_isPosLocal = false;
            m_parentGo = null;
            m_goResName = null;
            m_temResName = null;
            m_dirTimerLerpTime = 0;
            m_dirTimerId = 0;
            m_commands.Clear();
            m_temCommands.Clear();
            m_parentChangeCommands.Clear();
            m_children.Clear();
            m_points.Clear();
            m_refNum = 0;
            m_needRes = false;
            m_callBack = null;
        }

        /// <summary>
        /// Logs an error if a resource name is still set, which means Unload was not called first.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();
            if (m_goResName != null)
            {
                Debuger.Err("CGo:FakeDtr >> DeleteCGo前需要先Unload", m_goResName, m_temResName, m_viewObj, m_temObj);
            }
        }

        /// <summary>
        /// 加载显示对象
        /// </summary>
        /// <param name="resName">模型名</param>
        /// <param name="temResName">临时模型名</param>
        /// <param name="checkFunc">对象给予的检查函数 可为null</param>
        /// <returns>如果有任何变化则返回true</returns>
        public virtual bool Load(string resName, string temResName = null, ResourceChecker checkFunc = null, IParam checkArg = null)
        {
            // A null or empty name logs an error and returns false without changing anything.
            if (string.IsNullOrEmpty(resName))
            {
                Debuger.Err("CGo:Load>>resName为空");
                return false;
            }

            // 名字统一转换成小写并去掉空格
            resName = resName.ToLower();
            resName = resName.Replace(" ", string.Empty);

            // Names are compared after normalization. For example, "Hero A" becomes "heroa", so
            // loading "heroa" again is a no-op that returns false.
            if (m_goResName == resName)
            {
                return false;
            }

            // m_refNum is above zero only after an earlier Load, so this block handles a reload.
            // Children that still point here are hidden and detached but stay in m_children.
            // Entries for children that have since moved to another parent are dropped.
            if (m_refNum > 0)
            {
                
                // 重新加载后的表现应该只由当前加载出来的对象决定
                if (m_children.Count > 0) {
                    // Removal is collected separately because removing from m_children while
                    // enumerating its keys would throw.
                    List<CGo> needRemoveList = new List<CGo>();
                    foreach (CGo child in m_children.Keys) {
                        if (child.m_parentGo == this) {
                            child.SetActive(false);
                            child.SetParent(null);
                        }
                        else {
                            needRemoveList.Add(child);
                        }
                    }
                    
                    for (int i = 0; i < needRemoveList.Count; i++) {
                        m_children.Remove(needRemoveList[i]);
                    }
                }

                // 清理上次相关数据
                if (!string.IsNullOrEmpty(m_goResName))
                {
                    // Both previous resources are returned and both objects are recycled.
                    // _BeforeReload then queues the current direction and position so the new
                    // object starts from the last state.
                    _ReturnRes(m_goResName);
                }
                if (!string.IsNullOrEmpty(m_temResName))
                {
                    _ReturnRes(m_temResName);
                }
                _RecycleGO(m_temObj);
                _RecycleGO(m_viewObj);
                m_temObj = null;
                m_viewObj = null;
                _BeforeReload();
            }

            m_goResName = resName;
            m_temResName = temResName;

            // Set before the cache check so that a synchronous _OnResCallBack passes its m_needRes
            // test.
            m_needRes = true;

            // When the resource is cached, the callback runs synchronously, gated by checkFunc if
            // one was given.
            if (SingletonTemplate<Resource>.Singleton.HasCache(resName))
            {
                if (checkFunc == null || checkFunc(checkArg))
                {
                    _OnResCallBack(resName);
                }
            }
            else
            {
                // When the resource is not cached, the temporary model is created synchronously.
                // Its scale becomes the original scale and pending commands are applied to it, and
                // then the real resource is requested asynchronously.
                if (!string.IsNullOrEmpty(temResName))
                {
                    m_temObj = _LoadObjSync(temResName) as GameObject;
                    if (m_temObj != null)
                    {
                        m_orgScale = m_temObj.transform.localScale;
                    }
                    _DoAllCommands();
                }

                _AskRes(resName, _OnResCallBack, checkFunc == null ? _ResAskChecker : checkFunc, checkArg);
            }
            
            // Hangs the remembered children back onto the new object. The keys are copied first
            // because reparenting through _AddChild writes into m_children.
            if (m_refNum > 0 && m_children.Count > 0) {
                
                // Load可能是重新加载，自己加载要先将孩子从天空地上放回自己的手上
                List<CGo> childList = new List<CGo>(m_children.Keys);
                for (int i = 0; i < childList.Count; i++) {
                    childList[i].SetParent(this, m_children[childList[i]]);
                    childList[i].SetActive(true);
                }
            }

            // Assigned rather than incremented, so the value only marks that a Load has happened.
            m_refNum = 1;
            return true;
        }

        /// <summary>
        /// 卸载对象，回收
        /// </summary>
        public virtual bool Unload(bool cache = true)
        {
            // Stops the direction tween and drops the callback and queued commands before the
            // objects are released.
            m_refNum = 0;

            if (m_dirTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_dirTimerId, false);
                m_dirTimerId = 0;
            }

            m_needRes = false;
            m_callBack = null;

            for (int i = 0; i < m_commands.Count; i++)
            {
                // Commands come from CClassCacheManager and are handed back one by one.
                // m_temCommands holds the same instances, so that list is only cleared.
                CClassCacheManager.Delete(m_commands[i]);
            }
            m_commands.Clear();
            m_temCommands.Clear();
            m_parentChangeCommands.Clear();

            // A child that still points here should have been detached first. This only logs the
            // problem and then forgets every child record.
            foreach (CGo go in m_children.Keys)
            {
                if (go.m_parentGo == this)
                {
                    Debuger.Err("CGo.Unload  请先清除子节点再销毁显示对象", m_goResName, go.m_goResName, go.m_temResName);
                }
            }
            m_children.Clear();
            m_points.Clear();

            m_goResName = null;
            m_temResName = null;
            m_parentGo = null;
            m_position.Set(0, 0, 0);
            m_localPos.Set(0, 0, 0);
            m_scale.Set(1, 1, 1);
            m_rotation.Set(0, 0, 0);
            m_direction.Set(0, 0, 1);
            m_lastDirection.Set(0, 0, 1);
            _RecycleGO(m_temObj);
            // With cache set to false, the real object is destroyed instead of recycled. The
            // temporary object is always recycled.
            if (cache)
            {
                _RecycleGO(m_viewObj);
            }
            else
            {
                GameObject.Destroy(m_viewObj);
            }
            m_viewObj = null;
            m_temObj = null;
            // Returns the resources still held, after both objects have been released.
            _ReturnAllRes();

            return true;
        }

		/// <summary>
		/// Recycles an object after resetting it. Null is ignored. The fields are briefly pointed
		/// at obj, with m_temObj set to null, because the _Set* helpers act on m_viewObj or else
		/// m_temObj. The fields are then restored before obj goes back through _RecycleObj.
		/// </summary>
		private void _RecycleGO(GameObject obj)
		{
			if (obj == null)
			{
				return;
			}
			GameObject temObj = m_temObj;
			GameObject viewObj = m_viewObj;
			m_viewObj = obj;
			m_temObj = null;
			_RevertSetting();
			m_temObj = temObj;
			m_viewObj = viewObj;
			_RecycleObj(obj);
		}

        /// <summary>
        /// 显示对象回收时相关设置的重置
        /// </summary>
        protected virtual void _RevertSetting()
        {
            // Detaches the object, restores m_orgScale, faces it forward and puts it at world
            // origin, so a pooled object comes back in a neutral state.
            _SetParent(null, null);
            _SetScale(m_orgScale);
            _SetDirection(Vector3.forward);
            _SetPosition(Vector3.zero, false);
        }

        /// <summary>
        /// 替换Res检查方法时的接口适配
        /// </summary>
        protected bool _ResAskChecker(object o)
        {
            // Adapts m_needRes to the checker signature. After Unload, it returns false for an
            // outstanding request.
            return m_needRes;
        }

        /// <summary>
        /// 资源请求返回
        /// </summary>
        protected void _OnResCallBack(string res)
        {
            // Ignores responses for a name that a later Load replaced, and responses that arrive
            // after the load was already handled or cancelled.
            if (res != m_goResName)
            {
                return;
            }

            if (!m_needRes)
            {
                return;
            }

            m_needRes = false;
            m_points.Clear();
            // _GetObj may return null. In that case the temporary object is kept or created below.
            m_viewObj = _GetObj(res) as GameObject;
            if (m_viewObj != null)
            {
                // Once the real object exists, the temporary one is recycled before
                // _RecordFormalInfo reads the real object's scale.
                _RecycleGO(m_temObj);
                m_temObj = null;
            }
            _RecordFormalInfo();
            
            if (m_viewObj != null)
            {
                // Replays every queued command on the real object. The temporary resource is then
                // returned because it is no longer needed.
                _DoAllCommands();
                if (!string.IsNullOrEmpty(m_temResName))
                {
                    _ReturnRes(m_temResName);
                }
            }
            else if (m_temObj == null && !string.IsNullOrEmpty(m_temResName))
            {
                // The real object could not be created and no temporary object exists, so the
                // temporary object is loaded as a fallback.
                m_temObj = _LoadObjSync(m_temResName) as GameObject;
                if (m_temObj != null)
                {
                    m_orgScale = m_temObj.transform.localScale;
                }
                _DoAllCommands();
            }

            // The callback runs whether or not a real object was obtained.
            if (m_callBack != null)
            {
                m_callBack(this);
            }
        }

        /// <summary>
        /// 保存正式对象信息
        /// </summary>
        protected virtual void _RecordFormalInfo()
        {
            // Subclasses override this to record more details of the real object. When there is no
            // real object, the scale falls back to (1,1,1).
            if (m_viewObj != null)
            {
                m_orgScale = m_viewObj.transform.localScale;
            }
            else
            {
                m_orgScale = Vector3.one;
            }
        }

        /// <summary>
        /// 重新加载对象之前需要进行准备工作
        /// </summary>
        protected virtual void _BeforeReload()
        {
            // Queues the last direction and position so the model loaded next is placed the same
            // way. Scale and rotation are not queued here.
            CViewCmd<Vector3> vCmd1 = CClassCacheManager.New<CViewCmd<Vector3>>();
            vCmd1.Init(m_direction, _SetDirection);
            _AddCommand(vCmd1);
            CViewCmd<Vector3, bool> posCmd1 = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
            posCmd1.Init(m_position, m_isPosLocal, _SetPosition);
            _AddCommand(posCmd1);
        }

        /// <summary>
        /// 返回 正式对象 如果没有返回 临时对象 如果没有临时对象返回null
        /// </summary>
        public GameObject GetRealObj()
        {
            if (m_viewObj != null)
            {
                return m_viewObj;
            }
            else
            {
                return m_temObj;
            }
        }

        /// <summary>
        /// 加入命令
        /// </summary>
        protected void _AddCommand(CViewCmd com)
        {
            // Every command goes into m_commands. Commands are also put into m_temCommands only
            // while there is no real object. The flush that follows applies them to whatever
            // object already exists.
            m_commands.Add(com);
            if (m_viewObj == null)
            {
                m_temCommands.Add(com);
            }
            _DoAllCommands();
        }

        /// <summary>
        /// 执行所有命令
        /// </summary>
        protected void _DoAllCommands()
        {
            // On the temporary object, commands run without being deleted because m_commands still
            // holds them. For example, SetScale followed by SetPosition before loading runs both
            // on the temporary object, and runs both again on the real one.
            if (m_temObj != null)
            {
                for (int i = 0; i < m_temCommands.Count; i++)
                {
                    m_temCommands[i].Execute();
                }
                m_temCommands.Clear();
            }
            if (m_viewObj != null)
            {
                // On the real object, each command runs, goes back to the pool, and both lists are
                // emptied.
                for (int i = 0; i < m_commands.Count; i++)
                {
                    CViewCmd command = m_commands[i];
                    command.Execute();
                    CClassCacheManager.Delete(command);
                }
                m_commands.Clear();
                m_temCommands.Clear();
            }
        }

        /// <summary>
        /// 设置坐标
        /// </summary>
        /// <param name="localP">是否为相对于父节点的相对坐标</param>
        public void SetPosition(Vector3 pos, bool localP = false)
        {
            // m_position is kept as the fallback that GetPosition returns when no object exists.
            // It is also what _BeforeReload re-queues.
            m_position.Set(pos.x, pos.y, pos.z);
            m_isPosLocal = localP;
            if (m_viewObj != null)
            {
                _SetPosition(pos, localP);
            }
            else
            {
                CViewCmd<Vector3, bool> cmd = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                cmd.Init(pos, localP, _SetPosition);
                _AddCommand(cmd);
            }

            // A local position set under an unloaded parent is also kept in
            // m_parentChangeCommands. _OnParentSet replays it after the parent attaches this
            // child.
            if (localP && m_parentGo != null && !m_parentGo.IsLoaded())
            {
                CViewCmd<Vector3, bool> cmd = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                cmd.Init(pos, localP, _SetPosition);
                m_parentChangeCommands.Add(cmd);
            }
        }
        /// <summary>
        /// 设置坐标
        /// <param name="localP">是否为相对于父节点的相对坐标</param>
        /// </summary>
        private void _SetPosition(Vector3 pos, bool localP)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                if (localP)
                {
                    o.transform.localPosition = pos;
                }
                else
                {
                    o.transform.position = pos;
                }
            }
        }

        /// <summary>
        /// 设置缩放
        /// </summary>
        public void SetScale(Vector3 scale)
        {
            // Stored in m_scale, which GetScale returns, rather than read from the transform.
            m_scale.Set(scale.x, scale.y, scale.z);
            if (m_viewObj != null)
            {
                _SetScale(scale);
            }
            else
            {
                CViewCmd<Vector3> cmd = CClassCacheManager.New<CViewCmd<Vector3>>();
                cmd.Init(scale, _SetScale);
                _AddCommand(cmd);
            }
        }

        /// <summary>
        /// 设置缩放 内部函数
        /// </summary>
        private void _SetScale(Vector3 scale)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                o.transform.localScale = scale;
            }
        }

        /// <summary>
        ///  设置旋转
        /// </summary>
        public void SetRotation(Vector3 rotation, bool localR = false)
        {
            // Cancels a running direction tween so its later ticks do not overwrite this rotation.
            if (m_dirTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_dirTimerId, true);
                m_dirTimerId = 0;
            }
            m_rotation.Set(rotation.x, rotation.y, rotation.z);
            if (m_viewObj != null)
            {
                _SetRotation(rotation, localR);
            }
            else
            {
                CViewCmd<Vector3, bool> cmd = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                cmd.Init(rotation, localR, _SetRotation);
                _AddCommand(cmd);
            }

            // Same as for positions: local rotation under an unloaded parent is replayed by
            // _OnParentSet after attachment.
            if (localR && m_parentGo != null && !m_parentGo.IsLoaded())
            {
                CViewCmd<Vector3, bool> cmd = CClassCacheManager.New<CViewCmd<Vector3, bool>>();
                cmd.Init(rotation, localR, _SetRotation);
                m_parentChangeCommands.Add(cmd);
            }
        }
        /// <summary>
        /// 设置旋转 内部函数
        /// </summary>
        private void _SetRotation(Vector3 rotation, bool localR)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                if (localR)
                {
                    o.transform.localRotation = Quaternion.Euler(rotation);
                }
                else
                {
                    o.transform.rotation = Quaternion.Euler(rotation);
                }
            }
        }

        /// <summary>
        /// 设置父节点
        /// </summary>
        /// <param name="path">父节点下需要设置的节点名称 路径</param>
        public void SetParent(CGo parentGo = null, string path = null)
        {            
            // Assigned before the transform changes, so the parent's _AddChild check recognizes
            // this child even when the attach runs later. Passing null detaches.
            m_parentGo = parentGo;
            if (m_viewObj != null)
            {
                _SetParent(parentGo, path);
            }
            else
            {
                CViewCmd<CGo, string> cmd = CClassCacheManager.New<CViewCmd<CGo, string>>();
                cmd.Init(parentGo, path, _SetParent);
                _AddCommand(cmd);
            }
        }
        /// <summary>
        /// 设置父节点  内部函数
        /// </summary>
        private void _SetParent(CGo parentGo, string path)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                if (parentGo != null)
                {
                    // Detaches first without keeping the world pose. AddChild may wait until the
                    // parent is loaded, and in the meantime the object stays at the scene root.
                    o.transform.SetParent(null, false); // 当前要记下与谁的关系
                    parentGo.AddChild(this, path);
                }
                else
                {
                    o.transform.SetParent(null, false);
                }
            }
        }

        /// <summary>
        /// Runs once this child has actually been attached in _AddChild. Each saved local position
        /// or rotation runs and is returned to the pool.
        /// </summary>
        private void _OnParentSet()
        {
            // 有parent才触发改函数
            for (int i = 0; i < m_parentChangeCommands.Count; i++)
            {
                CViewCmd com = m_parentChangeCommands[i];
                com.Execute();
                CClassCacheManager.Delete(com);
            }
            m_parentChangeCommands.Clear();
        }

        /// <summary>
        /// 添加子节点 先记录 再操作
        /// </summary>
        protected void AddChild(CGo childGo, string path)
        {
            // When the parent is not loaded, the attach goes through the parent's command queue.
            // If the parent has a temporary object, the child is attached to it at once, and
            // attached again to the real object on replay.
            if (IsLoaded())
            {
                _AddChild(childGo, path);
            }
            else
            {
                CViewCmd<CGo, string> cmd = CClassCacheManager.New<CViewCmd<CGo, string>>();
                cmd.Init(childGo, path, _AddChild);
                _AddCommand(cmd);
            }
        }

        /// <summary>
        /// Only removes the record. The child's transform is not moved.
        /// </summary>
        public void RemoveChild(CGo childGo)
        {
            if (m_children.ContainsKey(childGo))
            {
                m_children.Remove(childGo);
            }
        }

        /// <summary>
        /// 添加子节点  内部函数
        /// </summary>
        protected virtual void _AddChild(CGo childGo, string path)
        {
            // Skips stale requests from a child that was reparented elsewhere before the queued
            // attach ran.
            if (childGo.m_parentGo != this)
            {
                return;
            }
            
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                GameObject childObj = childGo.GetRealObj();
                if (childObj == null)
                {
                    Debuger.Err("CGo._AddChild 子节点显示对象已被销毁 >> ", path, childGo.m_goResName);
                    return;
                }
                Transform tran;
                // An empty path attaches to the root. A path that is not found logs an error and
                // also falls back to the root.
                if (string.IsNullOrEmpty(path))
                {
                    tran = o.transform;
                }
                else
                {
                    tran = o.transform.Find(path);
                }
                if (tran == null)
                {
                    Debuger.Err("CGo._AddChild 找不到子节点 >> path:", path, "obj:", o.name, "resName:", m_goResName);
                    tran = o.transform;
                }
                // Passing false keeps the child's local values, so they become relative to the new
                // parent transform.
                childObj.transform.SetParent(tran, false);
                childGo._OnParentSet();
                // The path is remembered so that a reload can hang the child back at the same
                // point.
                if (m_children.ContainsKey(childGo))
                {
                    m_children[childGo] = path;
                }
                else
                {
                    m_children.Add(childGo, path);
                }
            }
        }

        /// <summary>
        /// 设置是否激活
        /// </summary>
        /// <param name="path">需要设置的节点名称 子路径 可不传或传null直接设置自身</param>
        public void SetActive(bool value, string path = null)
        {
            // When there is no real object, the command is queued. If a temporary object exists,
            // the queued command also hides or shows that object.
            if (m_viewObj != null)
            {
                _SetActive(value, path);
            }
            else
            {
                CViewCmd<bool, string> cmd = CClassCacheManager.New<CViewCmd<bool, string>>();
                cmd.Init(value, path, _SetActive);
                _AddCommand(cmd);
            }
        }
        /// <summary>
        /// 设置是否激活  内部函数
        /// </summary>
        /// <param name="path">需要设置的节点名称 子路径 可不传或传null直接设置自身</param>
        private void _SetActive(bool value, string path = null)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                Transform tran = o.transform;
                if (!string.IsNullOrEmpty(path))
                {
                    // A missing path logs an error and changes nothing, instead of falling back to
                    // the root.
                    tran = o.transform.Find(path);
                    if (tran == null)
                    {
                        Debuger.Err(o.name, "找不到节点", path);
                    }
                }
                if (tran != null)
                {
                    tran.gameObject.SetActive(value);
                }
            }

        }
        /// <summary>
        /// 设置朝向
        /// </summary>
        /// <param name="tween">过渡时间</param>
        public void SetDirection(Vector3 direction, float tween = 0.1f)
        {
            // A change of zero degrees is ignored, and so is a direction of near zero length.
            float angle = Vector3.Angle(direction, m_direction);
            if (angle == 0) //变化不明显
            {
                return;
            }
            if (direction.magnitude < 0.00001f) //方向向量 模不要为0
            {
                return;
            }



            // When a tween is already running, the new tween starts from the currently
            // interpolated direction rather than the old target. This avoids a jump.
            if (m_dirTimerId > 0)
            {
                Vector3 lerpDir = Vector3.Slerp(m_lastDirection, m_direction, m_dirTimerLerpTime);
                CTimerManager.GetInstance().RemoveId(m_dirTimerId, false);
                m_dirTimerId = 0;
                m_lastDirection.Set(lerpDir.x, lerpDir.y, lerpDir.z);
            }
            else
            {
                m_lastDirection.Set(m_direction.x, m_direction.y, m_direction.z);
            }
            
            m_direction.Set(direction.x, direction.y, direction.z);


            // Both ends are normalized for the slerp, while _SetDirection still receives the raw
            // vector.
            m_lastDirection.Normalize();
            m_direction.Normalize();

            if (m_viewObj != null)
            {
                // With a tween of zero or less the direction is set at once. Otherwise a timer
                // advances the slerp by 0.017 / tween per tick.
                if (tween <= 0)
                {
                    _SetDirection(direction);
                }
                else
                {
                    m_dirTimerLerpTime = 0;
                    m_dirTimerLerpScale = 0.017f / tween;
                    m_dirTimerId = CTimerManager.GetInstance().AddTimer(0, 0.017f, 100, this, _OnDirectionTime);
                }
            }
            else
            {
                // Before the real object exists, the direction is queued as a direct set without a
                // tween. m_direction already holds the new target.
                CViewCmd<Vector3> cmd = CClassCacheManager.New<CViewCmd<Vector3>>();
                cmd.Init(direction, _SetDirection);
                _AddCommand(cmd);
            }
        }

        /// <summary>
        /// 设置朝向 内部函数
        /// </summary>
        private void _SetDirection(Vector3 direction)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                o.transform.forward = direction;
            }
        }

        /// <summary>
        /// 方向改变的时间滤波
        /// </summary>
        private void _OnDirectionTime(IParam p)
        {
            // Unity's Slerp clamps t to 1. For example, with steps of 0.17 the sixth tick reaches
            // 1.02, lands exactly on the target and removes the timer.
            m_dirTimerLerpTime += m_dirTimerLerpScale;
            
            Vector3 lerpDir = Vector3.Slerp(m_lastDirection, m_direction, m_dirTimerLerpTime);
            _SetDirection(lerpDir);
            if (m_dirTimerLerpTime >= 1 && m_dirTimerId > 0)
            {
                CTimerManager.GetInstance().RemoveId(m_dirTimerId, false);
                m_dirTimerId = 0;
            }
        }

        /// <summary>
        /// 获取记录的位置
        /// </summary>
        public Vector3 GetPosition(string pointPath = null, bool localP = false)
        {
            // Point transforms found by path are cached in m_points, which _OnResCallBack clears
            // each time a new object arrives.
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                Transform tran = o.transform;
                if (!string.IsNullOrEmpty(pointPath))
                {
                    if (!m_points.ContainsKey(pointPath))
                    {
                        // A path that is not found leaves tran null, so the method falls through
                        // to m_position.
                        tran = tran.Find(pointPath);
                        if (tran != null)
                        {
                            m_points.Add(pointPath, tran);
                        }
                    }
                    else
                    {
                        tran = m_points[pointPath];
                    }
                }
                if (tran != null)
                {
                    if (localP)
                    {
                        return tran.localPosition;
                    }
                    else
                    {
                        return tran.position;
                    }
                }
            }
            // With no object, the stored position is returned regardless of localP.
            return m_position;
        }

        /// <summary>
        /// 获取缩放
        /// </summary>
        public Vector3 GetScale()
        {
            return m_scale;
        }

        /// <summary>
        /// 获取旋转角度
        /// </summary>
        public Vector3 GetRotation(bool localR = false)
        {
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                if (localR)
                {
                    return o.transform.localRotation.eulerAngles;
                }
                else
                {
                    return o.transform.rotation.eulerAngles;
                }
            }
            // With no object, the last value passed to SetRotation is returned.
            return m_rotation;
        }

        /// <summary>
        /// 获取父节点 
        /// 此函数的执行时不会判定孩子节点所保存的父节点是否被删除 所以有可能此函数返回的结果并不正确 所以SetParent自己需要保有所有对象的引用
        /// </summary>
        public CGo GetParent()
        {
            return m_parentGo;
        }

        /// <summary>
        /// 获取朝向
        /// </summary>
        public Vector3 GetDirection()
        {
            // During a tween this is the target direction, not the angle currently shown.
            return m_direction;
        }

        /// <summary>
        /// 判断 是否为此go自身
        /// </summary>
        public bool IsGameObject(GameObject go)
        {
            if (go == null)
            {
                return false;
            }
            GameObject o = m_viewObj == null ? m_temObj : m_viewObj;
            if (o != null)
            {
                // Compares against the real object if present, otherwise against the temporary
                // one.
                return o.Equals(go);
            }
            return false;
        }

        /// <summary>
        /// 资源名称 与传入Load函数相同
        /// </summary>
        public string GetResName()
        {
            return m_goResName;
        }

        /// <summary>
        /// 是否加载结束
        /// </summary>
        public bool IsLoaded()
        {
            // True once the main resource has been handled, even if _GetObj produced no object.
            return !m_needRes && !string.IsNullOrEmpty(m_goResName);
        }

        /// <summary>
        /// 资源加载后的回调
        /// </summary>
        public void SetLoadedCallBack(Action<CGo> cb)
        {
            // Replaces all callbacks, while Add and Remove combine delegates.
            m_callBack = cb;
        }
        public void AddLoadedCallBack(Action<CGo> cb)
        {
            m_callBack += cb;
        }
        public void RemoveLoadedCallBack(Action<CGo> cb)
        {
            m_callBack -= cb;
        }
    }
}

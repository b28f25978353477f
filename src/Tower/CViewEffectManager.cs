/*
 * Owns all effects attached to one entity and runs them each frame. AddEffect builds a normal or
 * bullet effect from a shared static parameter, gives it an id unique across both tables and parks
 * it in a pending table. Update first moves pending effects into the active table, then updates
 * every active one and unloads and pools those that finished or were queued through RemoveEffect.
 * Resource loading calls back into EffectResCheckFunc to decide whether the loaded effect should
 * still be shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// 特效表现类型.
    /// </summary>
    public enum EViewEffectEType
    {
        Normal,
        Bullet,
        Max,
    }
    /// <summary>
    /// 特效参数.
    /// </summary>
    public class CAddViewEffectParam:IParam
    {
        public EViewEffectEType type;
        public int effectId;
        public Vector3 forward;//朝向
        public bool hasPos;
        public Vector3 pos;
        public float fromTime;//已播放值 ,值为0就是没播放过.
        public int selectionId;//目标ID
        /// <summary>
        /// This is the speed before the division by 100 that the bullet effect applies.
        /// </summary>
        public int speed;//飞行速度.
    }
    /// <summary>
    /// 特效管理器.
    /// </summary>
    public class CViewEffectManager : IClassCache
    {
        ulong m_idxNow = 0;
        CEntity m_entity;
        /// <summary>
        /// Active effects by id, filled from updateList at the start of each Update.
        /// </summary>
        Dictionary<ulong, CViewEffect> m_effetList = new Dictionary<ulong, CViewEffect>();
        /// <summary>
        /// Ids queued for removal and drained at the end of Update, which lets effects ask for
        /// their own removal while the active table is being enumerated.
        /// </summary>
        List<ulong> removeList = new List<ulong>();
        /// <summary>
        /// Holds effects created since the last Update, kept apart so that AddEffect does not
        /// modify m_effetList.
        /// </summary>
        Dictionary<ulong, CViewEffect> updateList = new Dictionary<ulong, CViewEffect>();
        //构造函数.
        public CViewEffectManager() 
        {

        }
        
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_idxNow = 0;
            StaticParam.CEntityInitParam temp = param as StaticParam.CEntityInitParam;
            if(temp != null)
            {
                m_entity = temp.m_entity;
            }
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public CEntity GetOwner()
        {
            return m_entity;
        }
        //每帧更新.
        public void Update(float dt)
        {
            var it = updateList.GetEnumerator();
            while (it.MoveNext())
            {
                if (!m_effetList.ContainsKey(it.Current.Key))
                {
                    m_effetList.Add(it.Current.Key, it.Current.Value);
                }
                else
                {
                    Debuger.Err("key已经存在于m_effetList！");
                }
            }
            it.Dispose();
            updateList.Clear();
            var ite = m_effetList.GetEnumerator();
            while (ite.MoveNext())
            {
                ite.Current.Value.Update(dt);
                // Finished effects are only recorded here, because removing from m_effetList while
                // enumerating it would throw.
                if (ite.Current.Value.IsFinish())
                {
                    removeList.Add(ite.Current.Key);
                }
            }
            ite.Dispose();

            for (int i = 0; i < removeList.Count; i++)
            {
                ulong id = removeList[i];
                CViewEffect effect = null;
                // An id that was queued twice, or is not active, finds nothing on the later lookup
                // and is skipped, so each effect is unloaded and pooled once.
                if (m_effetList.TryGetValue(id,out effect))
                {
                    m_effetList.Remove(id);
                }
                if (effect != null)
                {
                    effect.OnRemove();
                    CClassCacheManager.Delete(effect);
                }
            }
            removeList.Clear();
        }
        //添加特效
        public ulong AddEffect(CAddViewEffectParam param)
        {
            // Zero is returned on failure; _NewId never hands out 0, so callers can tell a failure
            // apart from a real id.
            ulong result = 0;
            t_effectBean effectBean = ConfigBean.getBean<t_effectBean, int>(param.effectId);
            if(effectBean == null)
            {
                Debuger.Err("CViewEffectManager.log 找不到特效表数据 >> id", param.effectId);
                return result;
            }

            CViewEffect effect = null;
            //默认
            if (param.type == EViewEffectEType.Normal)
            {
                result = _NewId();
                // The parameter object is shared and static, so every field the effect reads is
                // set again here before New.
                CViewEffectParam newParam = StaticParam.ViewEffectParam;
                newParam.id = result;
                newParam.eftId = param.effectId;
                newParam.mgr = this;
                newParam.forward = param.forward;
                newParam.hasPos = param.hasPos;
                newParam.pos = param.pos;
                effect = CClassCacheManager.New<CViewEffect>(newParam);
            }
            else if (param.type == EViewEffectEType.Bullet)
            {
                result = _NewId();
                CBulletEffectParam newParam = StaticParam.BulletEffectParam;
                newParam.id = result;
                newParam.eftId = param.effectId;
                newParam.mgr = this;
                newParam.hasPos = param.hasPos;
                newParam.pos = param.pos;
                newParam.forward = param.forward;
                newParam.speed = param.speed;
                newParam.endEntityId = param.selectionId;
                effect = CClassCacheManager.New<CBulletEffect>(newParam);
            }
            //判断创建是否成功
            if (effect == null)
            {
                Debuger.Err("CViewEffectManager.log, 不支持的特效类型", param.type);
                return result;
            }

            // The effect stays pending until the next Update, but GetEffect and EffectResCheckFunc
            // can already find it here.
            updateList.Add(result, effect);
            //开始载入资源
            effect.LoadRes();
            return result;
        }
        //刷新.,
        public void Refresh()
        {
            var it = m_effetList.GetEnumerator();
            try
            {
                while (it.MoveNext())
                {
                    it.Current.Value.Refresh();
                }
            }
            finally
            {
                it.Dispose();
            }

            var ite = updateList.GetEnumerator();
            try
            {
                while (ite.MoveNext())
                {
                    ite.Current.Value.Refresh();
                }
            }
            finally
            {
                ite.Dispose();
            }
        }

        //生成特效ID
        public ulong _NewId()
        {
            // Increments past ids in use in either table and skips 0 after wraparound; with ids 1
            // and 2 taken and the counter at 0, it returns 3.
            while(true)
            {
                m_idxNow += 1;
                if (!m_effetList.ContainsKey(m_idxNow) && m_idxNow != 0 && !updateList.ContainsKey(m_idxNow))
                    return m_idxNow;
            }
        }
        //移除特效
        public void RemoveEffect(ulong id)
        {
            removeList.Add(id);
        }
        //延迟移除特效
        public void DelayRemoveEffect(ulong id, float time)
        {
            // The id is wrapped in a pooled parameter, which _OnRemoveDelay deletes after use.
            ULongParam param = CClassCacheManager.New<ULongParam>();
            param.value = id;
            CTimerManager.GetInstance().AddDelay(time, this, _OnRemoveDelay, param);
        }
        void _OnRemoveDelay(IParam param)
        {
            if(param is ULongParam)
            {
                RemoveEffect((param as ULongParam).value);
            }
            CClassCacheManager.Delete(param as ULongParam);
        }
        //得到特效
        public CViewEffect GetEffect(ulong id)
        {
            if (m_effetList.ContainsKey(id))
            {
                return m_effetList[id];
            }
            else if (updateList.ContainsKey(id))
            {
                return updateList[id];
            }
            return null;
        }
        //清空.
        public void Clear()
        {
            var it = m_effetList.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.OnRemove();
                CClassCacheManager.Delete(it.Current.Value);
            }
            it.Dispose();
            var ite = updateList.GetEnumerator();
            while (ite.MoveNext())
            {
                ite.Current.Value.OnRemove();
                CClassCacheManager.Delete(ite.Current.Value);
            }
            ite.Dispose();

            //清除所有相关定时任务
            CTimerManager.GetInstance().RemoveObj(this);

            m_effetList.Clear();
            updateList.Clear();
        }

        public bool EffectResCheckFunc(IParam param)
        {
            // The pooled parameter created in LoadRes is deleted as soon as its id has been read.
            ulong id = (param as ULongParam).value;
            CClassCacheManager.Delete(param);
            if (m_entity != null)
            {
                CViewEffect eft = null;
                if (updateList.ContainsKey(id))
                {
                    eft = updateList[id];
                }
                // The active table is checked last, so it wins if an id is in both tables.
                if (m_effetList.ContainsKey(id))
                {
                    eft = m_effetList[id];
                }
                // The loaded effect is kept only while it still exists, the entity is in show mode
                // or the effect ignores show mode, and the entity is still registered with the
                // entity manager.
                bool isShow = eft != null && (m_entity.IsShowMode || eft.AlwaysShow);
                return isShow && CEntityManager.GetInstance().GetEntity(m_entity.GetEntityID()) != null;
            }
            else
            {
                // Without an owner entity, the only condition is that the effect has not been
                // removed.
                return m_effetList.ContainsKey(id) || updateList.ContainsKey(id);
            }

        }
    }
}

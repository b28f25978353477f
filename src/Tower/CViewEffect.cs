/*
 * Describes and drives a single visual effect. FakeCtr reads the effect's config row by id and
 * parses its offset, scale and lifetime, then either attaches the effect to the owning manager's
 * entity or places it at a given position. Position, direction and parent changes are forwarded to
 * a pooled display object. LoadRes starts loading the effect's resource with the manager's check
 * function, and Update marks the effect finished once its lifetime passes; the manager then calls
 * OnRemove.
 */
using System;
using System.Globalization;
using UnityEngine;
using Data.Beans;

namespace Tower
{
    /// <summary>
    /// 特效创建参数.
    /// </summary>
    public class CViewEffectParam : IParam
    {
        public ulong id;
        public int eftId;
        public CViewEffectManager mgr;
        public Vector3 forward;
        public Vector3 pos;//初始位置
        public bool hasPos;//是否在其他地方赋值过坐标
        /// <summary>
        /// Seconds already played; this is copied into the passed time, and a value above zero
        /// makes LoadRes fast-forward the loaded effect.
        /// </summary>
        public float formTime;
    }
    /// <summary>
    /// 特效.
    /// </summary>
    public class CViewEffect : IClassCache
    {
        protected Vector3 m_pos;//自身坐标
        public bool AlwaysShow
        {
            get;
            protected set;
        }
        protected Vector3 m_dir;//朝向
        protected Vector3 m_offset;//偏移量
        protected ulong m_id;
        protected CViewEffectManager m_ownerMgr;
        float m_passedTime = 0;
        float m_lifeTime = 0;//生命时间.0为无限. 单位 秒
        /// <summary>
        /// Selects which of the entity's effect attachment objects to use, through GetEffectObj;
        /// m_point is the path under that object given to SetParent.
        /// </summary>
        int m_first;
        string m_point;
        string m_resrource;
        protected bool m_isFinish;//是否结束
        protected int m_eftId;
        CEffectGo m_go = CClassCacheManager.New<CEffectGo>();//匹配物体.
        /// <summary>
        /// Height added to every position of an unparented effect, read from the map at the
        /// effect's x and z.
        /// </summary>
        protected float m_fixPosY;
        //构造
        public CViewEffect() 
        {
        }
        
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_isFinish = false;
            CViewEffectParam temp = (CViewEffectParam)param;
            m_fixPosY = 0f;
            //从表里读取信息.
            m_id = temp.id;
            m_eftId = temp.eftId;
            t_effectBean eft = ConfigBean.getBean<t_effectBean, int>(m_eftId);
            m_pos = Vector3.zero;
            m_dir = Vector3.zero;
            m_offset = Vector3.zero;

            m_dir = temp.forward;
            m_ownerMgr = temp.mgr;
            m_passedTime = temp.formTime;//开始时间.
            //首先是绑定盒的ID
            if (eft != null)
            {
                m_first = eft.t_first;
                m_point = eft.t_point;
                m_resrource = eft.t_resource;
                // The config time is divided by 1000, so 1500 gives a lifetime of 1.5 seconds; 0
                // keeps the effect alive until it is removed.
                m_lifeTime = (float)eft.t_time/1000f;
                //特效偏移
                string[] offsetTemp = eft.t_offset.Split('+');
                if (offsetTemp.Length == 3)
                {
                    m_offset.Set((float)float.Parse(offsetTemp[0], CultureInfo.InvariantCulture) / 100f,
                        (float)float.Parse(offsetTemp[1], CultureInfo.InvariantCulture) / 100f,
                        (float)float.Parse(offsetTemp[2], CultureInfo.InvariantCulture) / 100f);
                }
            }
            //刷新坐标.
            if (!temp.hasPos && m_ownerMgr.GetOwner() != null)
            {
                Refresh();
            }
            else
            {
                SetPosition(temp.pos);
            }
            SetDirection(m_dir);
            //缩放
            if (eft.t_zoom>0)
            {
                float scale = eft.t_zoom / 100f;
                m_go.SetScale(new Vector3(scale,scale,scale));
            }
            AlwaysShow = eft.t_ingore_showmode == 1;
        }
        public int GetEftId()
        {
            return m_eftId;
        }
        //刷新.
        public void Refresh()
        {
            //放到实体上
            CEntity entity = m_ownerMgr.GetOwner();
            if (entity != null)
            {
                SetParent(entity.GetEffectObj(m_first), m_point);
                SetPosition(m_pos);
            }
        }
        //取显示物体.
        public CEffectGo GetShowObj()
        {
            return m_go;
        }
        //设置坐标.
        public void SetPosition(Vector3 pos)
        {
            m_pos.Set(pos.x, pos.y, pos.z);
            // Only unparented effects get a ground-height correction; parented ones reuse the last
            // stored correction, which is 0 after FakeCtr.
            if (m_go.GetParent() == null)
            {
                Vector3 temp = new Vector3(pos.x, 0, pos.z);
               m_fixPosY= CMapSetting.GetRealViewPos(temp).y;
            }
            //因为没有父节点的物体（游戏层显示的物体）的y值一定是从0开始，调整y值.
            Vector3 tp = pos + m_offset;
            tp.y = tp.y + m_fixPosY;
            m_go.SetPosition(tp);
        }
        //设置朝向.
        public void SetDirection(Vector3 dir)
        {
            m_dir.Set(dir.x, dir.y, dir.z);
            m_go.SetDirection(dir);
        }
        //设置父节点
        public void SetParent(CGo go,string path)
        {
            m_go.SetParent(go,path);
        }
        public void LoadRes()
        {
            ULongParam checkParam = CClassCacheManager.New<ULongParam>();
            checkParam.value = m_id;
            m_go.Load(m_resrource, null, m_ownerMgr.EffectResCheckFunc, checkParam);
            if (m_passedTime > 0)
            {
                m_go.SetSimulateTime(m_passedTime);
            }

        }
        //每帧更新
        public virtual void Update(float dt)
        {
            // A lifetime of zero or less means the effect never finishes on its own, and its
            // passed time stops advancing.
            if (m_lifeTime <= 0)
            {
                return;
            }
            m_passedTime += dt;
            if (m_passedTime >= m_lifeTime)
            {
                Finish();
            }
        }
        //结束
        public void Finish()
        {
            m_isFinish = true;
        }
        //是否已结束
        public bool IsFinish()
        {
            return m_isFinish;
        }
        //移除
        public void OnRemove()
        {
            //关掉脱离粒子挂载.
            m_go.Unload(true);
        }
        public ulong GetId()
        {
            return m_id;
        }

    }
}

/*
 * Shows a ground warning for a skill effect: ShowWarningZone builds and caches per-effect timing
 * and target-selector data from config, then creates a pooled instance whose _ShowWarning places
 * two copies of a circle, rectangle or sector mesh. The first copy shows the full area while the
 * second, drawn just above it, grows to full size over the time left before the effect lands. A
 * timer at the skill's total delay, or the attacker's death event, calls _Hide, which unloads both
 * objects, stops the tween, removes listeners and timers, and returns the instance to the class
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Data.Beans;
using DG.Tweening;
using UnityEngine;

namespace Tower
{
    public class CSkillWarningZone : IClassCache
    {
        /// <summary>
        /// Cached per effect id: eftDelay is when the effect lands, totalDelay when the warning is
        /// removed, attackerType picks the caster's own position (true) or the selected position
        /// (false), and selector is the raw selector entry.
        /// </summary>
        public class CWarningInfo: IClassCache
        {
            public float eftDelay;
            public float totalDelay;
            public bool attackerType;
            public string selector;
        }

        /// <summary>
        /// m_go shows the full area; m_go1 is the growing fill.
        /// </summary>
        CGo m_go;
        CGo m_go1;
        CEntity m_entity;

        /// <summary>
        /// Current tweened sector radius, read by the tween getter and written on each step.
        /// </summary>
        float m_sectorCurRadios;//扇形对象当比例调节
        float m_sectorRadius;
        float m_sectorAngle;

        float tweenTime;
        float resLoadTime;
        Tweener tween;

        /// <summary>
        /// Texture size in the same units as the config sizes; dividing by it turns them into scale
        /// factors.
        /// </summary>
        const float m_texSize = 256;

        const string ResCricle = "eff_JiNengYuJing_Circle";
        const string ResSector = "eff_JiNengYuJing_Sector";
        const string ResRect = "eff_JiNengYuJing_Rect";

        public CSkillWarningZone()
        {
            m_go = CClassCacheManager.New<CGo>();
            m_go1 = CClassCacheManager.New<CGo>();
        }

        /// <summary>
        /// selector is split on '+', with index 1 the shape and indexes 3 and 4 its sizes.
        /// </summary>
        void _ShowWarning(int entityId, string selector, Vector3 pos, Vector3 dir, float eftTime, float holdTime)
        {
            m_entity = CEntityManager.GetInstance().GetEntity(entityId);
            if (m_entity != null)
            {
                // The attacker id goes with each load as an IntParam alongside HasEntityChecker.
                var p1 = CClassCacheManager.New<IntParam>();
                p1.value = entityId;
                var p2 = CClassCacheManager.New<IntParam>();
                p2.value = entityId;

                m_go.SetDirection(dir);
                m_go1.SetDirection(dir);
                
                var targetPos = CMapSetting.GetRealViewPos(pos);
                m_go.SetPosition(targetPos);
                // Lifting the fill slightly keeps it drawn over the outline on the same plane.
                targetPos.y += 0.01f;
                m_go1.SetPosition(targetPos);

                // Either the attacker's death or the hold-time timer ends the warning, whichever
                // comes first.
                m_entity.GetEventDispatcher().AddEventListener(EEventID.EntityDead_Event, _Hide, this);
                CTimerManager.GetInstance().AddDelay(holdTime, this, _Hide);

                string res = null;
                string[] data = selector.Split('+');
                var selType = data[1];
                if (selType == "1")//矩形
                {
                    res = ResRect;
                    m_go.Load(res, null, CEntityManager.GetInstance().HasEntityChecker, p1);
                    m_go1.Load(res, null, CEntityManager.GetInstance().HasEntityChecker, p2);
                    // Sizes map onto texture scale, e.g. width 512 gives scale 2.
                    float width = float.Parse(data[3], CultureInfo.InvariantCulture) / m_texSize;
                    float height = float.Parse(data[4], CultureInfo.InvariantCulture) / m_texSize;
                    m_go.SetScale(new Vector3(width, 1, height));
                    // The fill starts with zero depth and is tweened to full depth over the effect
                    // time, linearly.
                    m_go1.SetScale(new Vector3(width, 1, 0));

                    tween = DOTween.To(m_go1.GetScale, m_go1.SetScale, new Vector3(width, 0, height), eftTime).SetEase(Ease.Linear);
                }
                else if (selType == "2")//圆形
                {
                    res = ResCricle;
                    m_go.Load(res, null, CEntityManager.GetInstance().HasEntityChecker, p1);
                    m_go1.Load(res, null, CEntityManager.GetInstance().HasEntityChecker, p2);
                    // The config value is a radius, so it is doubled to cover the texture's
                    // diameter, e.g. 128 gives scale 1.
                    float radius = 2 * float.Parse(data[3], CultureInfo.InvariantCulture) / m_texSize;
                    var scale = new Vector3(radius, radius, radius);
                    m_go.SetScale(scale);
                    m_go.SetDirection(Vector3.forward);
                    m_go1.SetDirection(Vector3.forward);
                    // The fill starts at zero scale and grows to the outline's scale.
                    m_go1.SetScale(Vector3.zero);

                    tween = DOTween.To(m_go1.GetScale, m_go1.SetScale, scale, eftTime).SetEase(Ease.Linear);
                }
                else if (selType == "3")//扇形
                {
                    // Sector meshes are set after loading, so the load start time is kept to take
                    // load delay off the tween length.
                    resLoadTime = Time.realtimeSinceStartup;
                    tweenTime = eftTime;

                    res = ResSector;
                    m_go.Load(res, null, CEntityManager.GetInstance().HasEntityChecker, p1);
                    m_go1.Load(res, null, CEntityManager.GetInstance().HasEntityChecker, p2);
                    
                    m_go.SetScale(Vector3.one);
                    // Radius is divided by 100 for world units; the angle is used as degrees.
                    m_sectorRadius = float.Parse(data[3], CultureInfo.InvariantCulture) / 100;
                    m_sectorAngle = float.Parse(data[4], CultureInfo.InvariantCulture);
                    
                    m_go.SetLoadedCallBack(_SetSector);
                    m_go1.SetLoadedCallBack(_SetSectorScale);
                }
            }
            else
            {
                // With no attacker entity the instance is hidden and returned to the cache at
                // once.
                _Hide();
            }
        }

        /// <summary>
        /// Called by the timer, the death event or directly, and ends by returning this instance to
        /// the class cache.
        /// </summary>
        void _Hide(IParam ip = null)
        {
            m_go.Unload();
            m_go1.Unload();
            if (tween != null)
            {
                tween.Kill(); tween = null;
            }
            if (m_entity != null)
            {
                m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
            }
            m_entity = null;

            // Removing this object's timers keeps the hold timer from calling _Hide again after
            // the death event already did.
            CTimerManager.GetInstance().RemoveObj(this);
            CSkillWarningZone scp = this;
            CClassCacheManager.Delete(scp);
        }

        /// <summary>
        /// Runs once m_go's object has loaded; sets the full sector on its SectorMesh, and does
        /// nothing if no object exists.
        /// </summary>
        void _SetSector(CGo go = null)
        {
            var gameObj = m_go.GetRealObj();
            if (gameObj == null) return;
            var scp = gameObj.GetComponentInChildren<SectorMesh>();
            if (scp != null)
            {
                scp.radius = m_sectorRadius;
                scp.angleDegree = m_sectorAngle;
            }
        }

        void _SetSectorScale(CGo go = null)
        {
            // Load time is taken off the tween so the fill still completes when the effect lands,
            // e.g. 0.5 s with a 0.1 s load leaves 0.4 s.
            tweenTime -= Time.realtimeSinceStartup - resLoadTime;

            var obj = m_go1.GetRealObj();
            if (obj == null) return;
            var scp = obj.GetComponentInChildren<SectorMesh>();

            if (scp != null)
            {
                scp.radius = 0;
                m_sectorCurRadios = 0;

                // The fill is grown by tweening a plain float, since the radius lives on the
                // SectorMesh, not on a transform.
                tween = DOTween.To(()=>{ return m_sectorCurRadios; }, _UpdateSectorScale, m_sectorRadius, tweenTime).SetEase(Ease.Linear);
            }
        }

        /// <summary>
        /// Each tween step writes the new radius to the fill's SectorMesh, if the object still
        /// exists.
        /// </summary>
        void _UpdateSectorScale(float radius)
        {
            m_sectorCurRadios = radius;
            var obj = m_go1.GetRealObj();
            if (obj == null) return;
            var scp = obj.GetComponentInChildren<SectorMesh>();
            
            if (scp != null)
            {
                scp.radius = m_sectorCurRadios;
            }
        }

        /// <summary>
        /// Per effect id; filled on first use and kept for later calls.
        /// </summary>
        static Dictionary<int, CWarningInfo> m_skillCache;
        /// <summary>
        /// 显示技能预警区域
        /// </summary>
        /// <param name="dir">攻击方向</param>
        /// <param name="startTime">技能开始到现在的时间</param>
        public static void ShowWarningZone(int attackerId, int eftId, Vector3 selectPos, Vector3 myPos, Vector3 dir, float skillDelay, float startTime)
        {
            if (m_skillCache == null) m_skillCache = new Dictionary<int, CWarningInfo>();

            var entity = CEntityManager.GetInstance().GetEntity(attackerId);
            if (entity == null) return;

            CWarningInfo info = null;
            var targetPos = Vector3.zero;
            // On a cache hit only the target position is chosen again from the stored
            // attackerType.
            if (m_skillCache.ContainsKey(eftId))
            {
                info = m_skillCache[eftId];
                if (info.attackerType)
                {
                    targetPos = myPos;
                }
                else
                {
                    targetPos = selectPos;
                }
            }

            if (info == null)
            {
                info = new CWarningInfo();
                // With skillDelay 0.5 and t_effect_delay "300+200", eftDelay becomes 0.5 + 0.3 =
                // 0.8 and totalDelay 0.5 + 0.5 = 1.0.
                info.eftDelay = skillDelay;
                info.totalDelay = skillDelay;

                var bean = ConfigBean.getBean<t_skill_effectBean, int>(eftId);
                if (bean != null)
                {
                    var arrDelay = bean.t_effect_delay.Split('+');
                    if (arrDelay != null && arrDelay.Length > 0)
                    {
                        info.eftDelay += int.Parse(arrDelay[0])/1000f;//target effect增加的delay
                    }

                    //获取总的delay
                    for (int i = 0; i < arrDelay.Length; i++)
                    {
                        info.totalDelay += int.Parse(arrDelay[i]) / 1000f;//技能总delay
                    }

                    var arrTarget = bean.t_effect_target.Split(';');
                    for (int i = 0; i < arrTarget.Length; i++)
                    {
                        // The first target entry starting with "5" supplies the selector; its
                        // field 2 chooses the selected position ("2") or the caster's own position
                        // ("1").
                        if (arrTarget[i].StartsWith("5"))
                        {
                            var arr = arrTarget[i].Split('+');
                            if (arr[2] == "2")//enemy
                            {
                                info.attackerType = false;
                                targetPos = selectPos;
                            }
                            else if (arr[2] == "1")//self
                            {
                                info.attackerType = true;
                                targetPos = myPos;
                            }
                            info.selector = arrTarget[i];
                            break;
                        }
                    }
                }
            }

            if (info != null)
            {
                // An entry is cached even without a bean or selector, and then shows no warning on
                // later calls.
                if (!m_skillCache.ContainsKey(eftId))
                {
                    m_skillCache.Add(eftId, info);
                }

                // A warning is only made while the effect has not yet landed; with startTime 0.3
                // and the delays above, the fill grows over 0.5 s and the zone stays for 0.7 s.
                if (info.selector != null && info.eftDelay - startTime > 0)
                {
                    CSkillWarningZone view = CClassCacheManager.New<CSkillWarningZone>();
                    view._ShowWarning(attackerId, info.selector, targetPos, dir, info.eftDelay - startTime, info.totalDelay - startTime);
                }
            }
        }
    }
}

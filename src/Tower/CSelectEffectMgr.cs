///////////////////////////////////////////////////////////////////////
//// 玩家选择目标显示特效挂件
/////////////////////////////////////////////////////////////////////

using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Singleton that keeps one selection ring under the chosen target. The ring is red for targets
    /// CRole can debuff, a boss variant for boss monsters among those, and green otherwise. It
    /// follows the target through that entity's own dispatcher and rebuilds the ring when
    /// relationships or attack punishment change.
    /// </summary>
    internal class CSelectEffectMgr : IClassCache
    {

        /// <summary>
        /// Which ring is showing: 0 none, 1 red, 2 green, 3 boss. _SetSelectEffectPos and
        /// IsSelectTarget read it.
        /// </summary>
        ulong m_selectEftId;
        CGo m_selectEffectRed;
        CGo m_selectEffectGreen;
        CGo m_selectEffectBoss;
        private static CSelectEffectMgr m_instance = null; 

        CEntity m_target = null;

        /// <summary>
        /// Real objects of the loaded effects, filled lazily by _AddParticleScaler; each stays null
        /// until its CGo has loaded.
        /// </summary>
        GameObject m_effectRedObj = null;
        GameObject m_effectGreenObj = null;
        GameObject m_effBossObj = null;
        /// <summary>
        /// Reference sizes taken from the red and boss rings. ShowEffect divides a target's box
        /// size by them to get a scale factor.
        /// </summary>
        float m_startSize = 1f;
        float m_startBossSize = 1f;
        float m_startParticEffecScale = 0;
        float m_startParticEffecScale2 = 0;
        float m_startParticBossScale = 1f;
        /// <summary>
        /// Red ring's original localScale; _SetParticleScale multiplies it for both red and green.
        /// </summary>
        Vector3 m_startScale = Vector3.zero;

        ///////IClassObject//////////////
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            // All three rings are created and hidden up front, so ShowEffect only moves and
            // toggles them.
            m_selectEffectRed = CClassCacheManager.New<CGo>();
            m_selectEffectGreen = CClassCacheManager.New<CGo>();
            m_selectEffectBoss = CClassCacheManager.New<CGo>();

            m_selectEffectRed.Load("eff_XuanRenGuangHuan_red_big");
            m_selectEffectGreen.Load("eff_XuanRenGuangHuan_green_big");
            m_selectEffectBoss.Load("eff_boss_xuanzhong");

            m_selectEffectRed.SetActive(false);
            m_selectEffectGreen.SetActive(false);
            m_selectEffectBoss.SetActive(false);

            Vector3 dir = Vector3.zero;
            dir.Set(0, 0, -1);
            m_selectEffectRed.SetDirection(dir,0.1f);
            m_selectEffectGreen.SetDirection(dir,0.1f);

            Global.g_eventDispatcher.AddEventListener(EEventID.ChangeRelationships_Event, _PkModeChange, this);

        }
        public override void FakeDtr()
        {
            base.FakeDtr();
            // Unloaded before they go back to the class cache through Delete.
            m_selectEffectRed.Unload(true);
            m_selectEffectGreen.Unload(true);
            m_selectEffectBoss.Unload(true);
            CClassCacheManager.Delete(m_selectEffectGreen);
            CClassCacheManager.Delete(m_selectEffectRed);
            CClassCacheManager.Delete(m_selectEffectBoss);

            Global.g_eventDispatcher.RemoveEventListener(EEventID.ChangeRelationships_Event, _PkModeChange, this);

        }
        public void ShowEffect(CEntity target)
        {
            // Runs first so the reference sizes are captured as soon as the effects have loaded;
            // until then the defaults of 1 apply.
            _AddParticleScaler();

            if (target != null)
            {
                // For red and green, NPCs and targets still loading keep the ring's own reference
                // size, which gives a scale of 1.
                float boxSize = m_startSize;
                if (target is CNPC)
                {                
                }else
                {
                    // If the model isn't loaded yet, a callback re-runs ShowEffect when it arrives
                    // so the ring is resized; this call carries on with the default size.
                    if (target.GetShowObj().IsLoaded())
                    {
                        BoxCollider box = target.GetShowObj().GetRealObj().GetComponent<BoxCollider>();
                        if (box != null)
                        {
                            // Example: a collider of size (1,2,2) has magnitude 3, and localScale
                            // (1,1,1) has magnitude about 1.73, so boxSize is about 5.2.
                            boxSize = box.size.magnitude * target.GetShowObj().GetRealObj().transform.localScale.magnitude;
                        }else
                            Debuger.Log("实体缺少碰撞体====>>" + target.GetName());
                    }
                    else
                        target.GetShowObj().SetLoadedCallBack(param=> { ShowEffect(target); });
                }

                if (CRole.GetInstance().DebuffAble(target))
                {
                    CMonster monster = target as CMonster;
                    if (monster!=null && monster.GetMonsterType() == CMonster.EMonsterType.bossMonster)
                    {
                        if (m_effBossObj != null)
                        {
                            m_effBossObj.SetActive(false);
                            // Boss rings use twice the target's box size, and only their particle
                            // start sizes change, not the transform scale.
                            boxSize *= 2;
                            _SetBossEffectScale(m_effBossObj, boxSize / m_startBossSize);
                        }

                        m_selectEffectBoss.SetPosition(target.GetViewPosition());
                        m_selectEffectRed.SetActive(false);
                        m_selectEffectGreen.SetActive(false);
                        m_selectEffectBoss.SetActive(true);
                        m_selectEftId = 3;
                    }else{
                        if (m_effectRedObj != null)
                        {
                            // Example: with a red reference of 2 and a target box size of 4, the
                            // ratio is 2, so both the transform and the particle start sizes
                            // double.
                            _SetParticleScale(m_effectRedObj, boxSize / m_startSize);
                        }

                        m_selectEffectRed.SetPosition(target.GetViewPosition());
                        m_selectEffectRed.SetActive(true);
                        m_selectEffectGreen.SetActive(false);
                        m_selectEffectBoss.SetActive(false);
                        m_selectEftId = 1;
                    }
                    
                }
                else
                {

                    if (m_effectGreenObj != null)
                    {
                        _SetParticleScale(m_effectGreenObj, boxSize / m_startSize);
                    }                                        
                    m_selectEffectGreen.SetPosition(target.GetViewPosition());
                    m_selectEffectGreen.SetActive(true);
                    m_selectEffectRed.SetActive(false);
                    m_selectEffectBoss.SetActive(false);
                    m_selectEftId = 2;
                }
               
                // Listeners move only when the target changes, so re-showing the same target from
                // the relationship or punishment events does not register them twice.
                if (m_target != target)
                {
                    if (m_target != null)
                    {
                        m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, this._SetSelectEffectPos, this);
                        m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityLeaveMapEvent, this._RmoveSelectEffect, this);
                        m_target.GetEventDispatcher().RemoveEventListener(EEventID.ChangeAttackPunishment_Event, this._ChangeAttackPunishment, this);
                    }
                    m_target = target;
                
                    m_target.GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, this._SetSelectEffectPos, this);
                    m_target.GetEventDispatcher().AddEventListener(EEventID.EntityLeaveMapEvent, this._RmoveSelectEffect, this);
                    m_target.GetEventDispatcher().AddEventListener(EEventID.ChangeAttackPunishment_Event, this._ChangeAttackPunishment, this);
               
                }

            }
        }
        /// <summary>
        /// Does nothing without a target; otherwise it detaches from the target and hides every
        /// ring before clearing the state.
        /// </summary>
        public void RemoveEffect()
        {        
            if (m_target != null)
            {
                m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, this._SetSelectEffectPos, this);
                m_target.GetEventDispatcher().RemoveEventListener(EEventID.EntityLeaveMapEvent, this._RmoveSelectEffect, this);
                m_target.GetEventDispatcher().RemoveEventListener(EEventID.ChangeAttackPunishment_Event, this._ChangeAttackPunishment, this);
                
                m_selectEffectRed.SetActive(false);
                m_selectEffectGreen.SetActive(false);
                m_selectEffectBoss.SetActive(false);
                m_target = null;
                m_selectEftId = 0;
            }
            
        }

        private void _ChangeAttackPunishment(IParam param)
        {     
            // Rebuilds the ring for the current target, re-checking DebuffAble and the size.
            ShowEffect(m_target);
        }
        private void _SetSelectEffectPos(IParam param)
        {
            // Follows the target's moves by converting the event position with
            // CMapSetting.GetRealViewPos. m_selectEftId picks which ring moves, and that ring is
            // reactivated as well.
            StaticParam.EntityChangePos_EventParam pm = param as StaticParam.EntityChangePos_EventParam;
            if (m_selectEftId == 1)
            {
                m_selectEffectRed.SetActive(true);
                m_selectEffectRed.SetPosition(CMapSetting.GetRealViewPos(pm.pos));
            }
            else if (m_selectEftId == 2)
            {
                m_selectEffectGreen.SetActive(true);
                m_selectEffectGreen.SetPosition(CMapSetting.GetRealViewPos(pm.pos));
            }
            else if (m_selectEftId == 3)
            {
                m_selectEffectBoss.SetActive(true);
                m_selectEffectBoss.SetPosition(CMapSetting.GetRealViewPos(pm.pos));
            }
        }
        private void _RmoveSelectEffect(IParam param)
        {
            RemoveEffect();
        }
        private void _PkModeChange(IParam param)
        {
            if (m_target!=null)
            {
                ShowEffect(m_target);
            }

        }

        public bool IsSelectTarget()
        {
            // True only while a target is attached and a ring kind has been chosen.
            if (m_target == null||m_selectEftId == 0 )
                return false;
            return true;
        }
     
        public static CSelectEffectMgr GetInstance()
        {        
            if (m_instance == null)
            {
                // Created through the class cache on the first call; later calls return the same
                // object.
                m_instance = CClassCacheManager.New<CSelectEffectMgr>(null);
            }
            return m_instance;
        }

        void _AddParticleScaler()
        {
            // Green only caches its object and takes no reference sizes of its own.
            if (m_effectGreenObj == null && m_selectEffectGreen.IsLoaded())
            {
                m_effectGreenObj = m_selectEffectGreen.GetRealObj();
            }

            if (m_effectRedObj == null && m_selectEffectRed.IsLoaded())
            {
                m_effectRedObj = m_selectEffectRed.GetRealObj();
                m_startScale = m_effectRedObj.transform.localScale;
                m_startSize = m_effectRedObj.GetComponent<BoxCollider>().size.magnitude * m_startScale.magnitude;
                // Dividing by 1.5 means a target whose box matches the ring's own box gets a scale
                // of 1.5; a magnitude of 3 becomes a reference of 2.
                m_startSize /= 1.5f;
                // Original particle start sizes are kept so that scaling always multiplies these
                // and never builds on an earlier scale.
                m_startParticEffecScale = m_effectRedObj.transform.Find("wai/Particle System2").GetComponent<ParticleSystem>().startSize;
                m_startParticEffecScale2 = m_effectRedObj.transform.Find("wai/mod_mianpian02").GetComponent<ParticleSystem>().startSize;
            }

            if (m_effBossObj == null && m_selectEffectBoss.IsLoaded())
            {
                m_effBossObj = m_selectEffectBoss.GetRealObj();
                m_startBossSize = m_selectEffectBoss.GetRealObj().GetComponent<BoxCollider>().size.magnitude * m_effBossObj.transform.localScale.magnitude;
                m_startParticBossScale = m_effBossObj.transform.Find("wai/Particle System2").GetComponent<ParticleSystem>().startSize;
            }
        }

        void _SetParticleScale(GameObject obj,float scale)
        {
            // Uses the red ring's captured bases whichever object is passed, so a scale of 1
            // restores those values.
            obj.transform.localScale = scale * m_startScale;
            obj.transform.Find("wai/Particle System2").GetComponent<ParticleSystem>().startSize = m_startParticEffecScale * scale;
            obj.transform.Find("wai/mod_mianpian02").GetComponent<ParticleSystem>().startSize = m_startParticEffecScale2 * scale;
        }

        void _SetBossEffectScale(GameObject obj, float scale)
        {
            // Both particle systems get the same start size, derived from the boss ring's
            // 'wai/Particle System2' base.
            obj.transform.Find("wai/Particle System2").GetComponent<ParticleSystem>().startSize = m_startParticBossScale * scale;
            obj.transform.Find("wai/mod_mianpian02").GetComponent<ParticleSystem>().startSize = m_startParticBossScale * scale;
        }
    }
}

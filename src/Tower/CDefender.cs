/*
 * Adds combat attributes, buffs and a comp id on top of CEntity. Most attributes live in a map
 * from EPropertyType to a CPropertyValue holding base, attach and scale parts, read as (base +
 * attach) × (1 + scale / 10000). Current HP, level, transfer level and fight power are plain
 * fields, handled by explicit switch cases. InitInstance reads the defender's fields from the
 * stream after the entity's fields. ChangeProperty applies clamped deltas and reports them through
 * HP or property events, and FakeDtr returns the property objects to the class cache.
 */
using System;
using System.Collections.Generic;

namespace Tower
{
    //Defender继承自Entity，Defender指受击者，不管是怪物还是玩家，Defender类都可以用来表示该对象，Defender对象会有受击逻辑
    public class CDefender : CEntity
    {
        /// <summary>
        /// Chooses which part of a CPropertyValue a change targets: BASE and ATTACH add to the
        /// summed value, and PROPORTION adds to the scale in ten-thousandths.
        /// </summary>
        public enum EPropertyFlag
        {
            BASE = 1,
            ATTACH = 2,
            PROPORTION = 3,
        }
        /// <summary>
        /// Ids are grouped in ranges bounded by *_START and *_END markers. InstanceProperty fills
        /// the defender, system and effect ranges by looping strictly between those markers, so a
        /// new id must sit inside a range to be created there.
        /// </summary>
        public enum EPropertyType
        {
            DEFFERENDER_PROPERTY_START = 0,

            HP = 1,// 血量

            DEFENSE = 2,  // 防御
            DODGE = 3, // 闪避
            DODGE_RATE = 4, // 闪避率
            CRITICAL_RESIST = 5, // 暴击抗性
            CRITICAL_RESIST_RATE = 6, // 暴击抗性概率 
            CRITICAL_HURT_MITIGATION_RATE = 7, // 暴击伤害减免率
            HEART_RESIST_RATE = 8, // 会心抗性概率
            HEART_HURT_MITIGATION_RATE = 9,//会心伤害减免率
            BLOCK_MITIGATION = 10, // 格挡减免
            BLOCK_RATE = 11, // 格挡率
            ARMOR = 12, // 护甲
            HURT_MITIGATION = 13, // 受伤减免
            HURT_MITIGATION_RATE = 14, // 受伤减免率
            SKILL_HURT_MITIGATION_RATE = 15, // 法术伤害减免率
            FINAL_DAMAGE_MITIGATION = 16, // 最终伤害减免
            FINAL_DAMAGE_MITIGATION_RATE = 17, // 最终伤害减免率
            PVE_HURT_MITIGATION = 18, // PVE伤害造成减免
            PVE_HURT_MITIGATION_RATE = 19, // PVE伤害造成减免率
            PVP_HURT_MITIGATION = 20, // PVP伤害造成减免
            PVP_HURT_MITIGATION_RATE = 21, // PVP伤害造成减免率
            FIVE_ELEMENTS_DEFENSE = 22, // 五行内功防守
            HEALTH_RECOVER = 23, // 气血恢复
            HEALTH_RECOVER_RATE = 24, // 气血恢复率
            DAMAGE_REBOUND = 25, // 集中反伤
            DAMAGE_REBOUND_RATE = 26, // 集中反伤率
            CURRENT_HP = 27,//完全当前血量
            BASE_CRITICAL_RATE = 28,//暴击基础概率
            DROP_RATE = 29, // 掉宝率
            EXP_PLUS_RATE = 30, // 额外经验率
            STOIC = 31, // 淡定值
            KILL_MONSTER_EXP_RATE = 32,//杀怪的经验增加

            /// <summary>
            /// Takes the value 33 implicitly, so the defender loop covers ids 1 to 32.
            /// </summary>
            DEFFERENDER_PROPERTY_END,

            ATTACKER_PROPERTY_START = 100,

            ATTACK = 101, // 攻击
            SUNDER_ARMOR = 102, // 破甲
            HIT = 103, // 命中
            HIT_RATE = 104, // 命中率
            CRITICAL = 105, // 暴击
            CRITICAL_RATE = 106, // 暴击率
            CRITICAL_HURT_RATE = 107, // 暴击伤害
            HEART_RATE = 108, // 会心率
            HEART_DAMAGE_RATE = 109, // 会心伤害
            BLOCK_DAMAGE = 110, // 穿甲额外伤害
            BLOCK_PENETRATE_RATE = 111, // 穿甲概率系数
            UN_ARMOR = 112, // 无视护甲
            HURT_DEEPEN = 113, // 伤害加深
            HURT_DEEPEN_RATE = 114, // 伤害加深率
            SKILL_HURT_RATE = 115, // 法术伤害
            FINAL_DAMAGE = 116, // 最终伤害
            FINAL_DAMAGE_RATE = 117, // 最终伤害率
            PVE_HURT_UPPER = 118, // PVE伤害上浮
            PVE_HURT_UPPER_RATE = 119, // PVE伤害上浮率
            PVP_HURT_UPPER = 120, // PVP伤害上浮
            PVP_HURT_UPPER_RATE = 121, // PVP伤害上浮率
            FIVE_ELEMENTS_ATTACK = 122, // 五行内功攻击
            HEALTH_DEDUCT = 123, // 气血削减
            HEALTH_DEDUCT_RATE = 124, // 气血削减率
            BLOOD_SUCKING = 125, // 吸血伤害
            BLOOD_SUCKING_RATE = 126, // 吸血率

            ATTACKER_PROPERTY_END = 127,

            SYSTEM_PROPERTY_START = 200,

            BASE_HP_RATE = 201, // 血量基础系数
            BASE_ATTACK_RATE = 202, // 攻击基础系数
            BASE_SUNDER_ARMOR_RATE = 203, // 破甲基础系数
            BASE_DODGE_RATE = 204, // 闪避基础系数
            F_J_HP_RATE = 205, // 飞剑血量系数
            F_J_DODGE_RATE = 206, // 飞剑闪避系数
            WEAPON_ATTACK_RATE = 207, // 武器攻击系数
            WEAPON__SUNDER_ARMOR_RATE = 208, // 武器破甲系数
            X_Q_ATTACK_RATE = 209, // 仙器攻击系数

            SYSTEM_PROPERTY_END = 210,

            MOVER_PROPERTY_START = 300,

            BASE_SPEED = 301, // 基础速度

            MOVER_PROPERTY_END = 302,

            EFFECT_PROPERTY_START = 400,

            UNYIELDING_MIS_HURT_RATE = 401, // 不屈误伤率万分比

            EFFECT_PROPERTY_END = 402,

            /// <summary>
            /// Ids from 10001 up sit outside every range; TRANSFERLEVEL, LEVEL and FIGHTPOWER are
            /// answered from fields rather than from the map.
            /// </summary>
            GOODEVIL = 10001,
            TRANSFERLEVEL = 10002,
            LEVEL = 10003,
            CULTIVATION = 10004,
            EXP = 10005,
            FIGHTPOWER = 10006,
            SKILLEXP = 10007,
        }

        protected long m_compId;
        //特有属性

        //目前当前HP是直接加在 defender中的。暂不放入propertymap
        public float m_currentHp;

        /// <summary>
        /// The initializer gives 1, but FakeCtr resets it to 0 and InitInstance reads it from the
        /// stream.
        /// </summary>
        public int m_level = 1;
        public int m_transferLevel;
        public int m_fightPower;//战力

        /// <summary>
        /// Created once in the constructor and cleared in FakeDtr.
        /// </summary>
        protected CBuffManager m_buffMgr;
        /// <summary>
        /// Values come from CClassCacheManager, belong to this map and are handed back with Delete
        /// in FakeDtr.
        /// </summary>
        protected Dictionary<EPropertyType, CPropertyValue> m_propertyValueMap = new Dictionary<EPropertyType, CPropertyValue>();

        /// <summary>
        /// Scale values are in ten-thousandths: 2500 means +25%, and -10000 gives a multiplier of
        /// 0.
        /// </summary>
        float EXTREMELY_PROPORTIONAL_CONS = 10000f;//如以万为单位，这值设为10000

        public CDefender()
        {
            m_buffMgr = CClassCacheManager.New<CBuffManager>(StaticParam.EntityInitParam);
        }

        public CBuffManager GetBuffMgr()
        {
            return m_buffMgr;
        }

        public long GetCompId()
        {
            return m_compId;
        }

        /// <summary>
        /// Every call, including the one inside InitInstance, dispatches the global
        /// ChangeRelationships_Event.
        /// </summary>
        public void SetCompId(long Id)
        {
            m_compId = Id;
            Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event, null);
        }

        /// <summary>
        /// After the entity fields, reads current HP as a float, base max HP as a float, level as
        /// Int32 and comp id as Int64, then an Int16 buff count followed by that many (buff id,
        /// left) Int32 pairs. Max HP goes through SetOrInstanceProperty, which creates the HP entry
        /// if it is absent. Current HP is set directly and is not clamped to max HP here.
        /// </summary>
        public override bool InitInstance(object data)
        {
            base.InitInstance(data);
            SetCurrentHp(BinaryStreamReader.Singleton.ReadFloat());
            SetOrInstanceProperty(EPropertyType.HP, EPropertyFlag.BASE, BinaryStreamReader.Singleton.ReadFloat());
            m_level = BinaryStreamReader.Singleton.ReadInt32();
            SetCompId(BinaryStreamReader.Singleton.ReadInt64());

            Int32 iBuffCount = BinaryStreamReader.Singleton.ReadInt16();
            for (int i = 0; i < iBuffCount; i++)
            {
                int buffId = BinaryStreamReader.Singleton.ReadInt32();
                int left = BinaryStreamReader.Singleton.ReadInt32();
                m_buffMgr.AddBuff(buffId, left);
            }
            return true;
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_level = 0;
            m_compId = 0;
            m_currentHp = 0;
            m_transferLevel = 0;
            m_fightPower = 0;
        }

        /// <summary>
        /// Makes sure every id strictly between the defender, system and effect markers has an
        /// entry, adding cached empty values and keeping existing ones. Attacker and mover ids are
        /// not created here.
        /// </summary>
        protected virtual void InstanceProperty()
        {
            for (int i = (int)EPropertyType.DEFFERENDER_PROPERTY_START + 1; i < (int)EPropertyType.DEFFERENDER_PROPERTY_END; ++i)
            {
                if (!m_propertyValueMap.ContainsKey((EPropertyType)i))
                {
                    m_propertyValueMap.Add((EPropertyType)i, CClassCacheManager.New<CPropertyValue>(null));
                }
            }

            for (int i = (int)EPropertyType.SYSTEM_PROPERTY_START + 1; i < (int)EPropertyType.SYSTEM_PROPERTY_END; ++i)
            {
                if (!m_propertyValueMap.ContainsKey((EPropertyType)i))
                {
                    m_propertyValueMap.Add((EPropertyType)i, CClassCacheManager.New<CPropertyValue>(null));
                }
            }

            for (int i = (int)EPropertyType.EFFECT_PROPERTY_START + 1; i < (int)EPropertyType.EFFECT_PROPERTY_END; ++i)
            {
                if (!m_propertyValueMap.ContainsKey((EPropertyType)i))
                {
                    m_propertyValueMap.Add((EPropertyType)i, CClassCacheManager.New<CPropertyValue>(null));
                }
            }
        }

        /// <summary>
        /// Runs the base teardown first, then clears buffs and returns each property value to the
        /// class cache before emptying the map, so the next use starts with no entries.
        /// </summary>
        public override void FakeDtr()
        {
            base.FakeDtr();
            m_buffMgr.Clear();

            Dictionary<EPropertyType, CPropertyValue>.Enumerator propertyValueIterator = m_propertyValueMap.GetEnumerator();
            while (propertyValueIterator.MoveNext())
            {
                CPropertyValue propertyValue = propertyValueIterator.Current.Value;
                CClassCacheManager.Delete(propertyValue);
            }
            m_propertyValueMap.Clear();
        }

        public override void LeaveMap()
        {
            base.LeaveMap();
        }

        public int GetLevel()
        {
            return m_level;
        }
        public void SetCurrentHp(float currentHp)
        {
            m_currentHp = currentHp;
        }

        public virtual void SetLevel(int level)
        {
            m_level = level;
        }

        /// <summary>
        /// Adds a delta to current HP, clamps the result to [0, max HP] and returns the delta
        /// actually applied. With current 80 and max 100, +50 sets 100 and returns 20, while -120
        /// sets 0 and returns -80.
        /// </summary>
        private float _ChangeCurrentHp(float currentHp)
        {
            float result = m_currentHp + currentHp;
            if (result < 0)
            {
                float changeValue = -m_currentHp;
                m_currentHp = 0;
                return changeValue;
            }
            else if (result > GetPropertyWithType(EPropertyType.HP))
            {
                float changeValue = GetPropertyWithType(EPropertyType.HP) - m_currentHp;
                m_currentHp = GetPropertyWithType(EPropertyType.HP);
                return changeValue;
            }
            else
            {
                m_currentHp = m_currentHp + currentHp;
                return currentHp;
            }
        }

        /// <summary>
        /// Unlike SetProperty, this creates the entry when the id is absent, setting only the part
        /// named by the flag on a fresh cached value.
        /// </summary>
        protected void SetOrInstanceProperty(EPropertyType propertyType, EPropertyFlag propertyFlag, float value)
        {
            switch (propertyType)
            {
                case EPropertyType.CURRENT_HP:
                    m_currentHp = value;
                    break;
                default:
                    {
                        if (m_propertyValueMap.ContainsKey(propertyType))
                        {
                            SetProperty(propertyType, propertyFlag, value);
                        }
                        else
                        {
                            CPropertyValue propertyValue = CClassCacheManager.New<CPropertyValue>(null);
                            propertyValue.SetPropertyByFlag(propertyFlag, value);
                            m_propertyValueMap.Add(propertyType, propertyValue);
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// Overwrites one part of an existing entry; an absent id is only logged and nothing is
        /// stored. CURRENT_HP writes the field without clamping.
        /// </summary>
        public virtual void SetProperty(EPropertyType propertyType, EPropertyFlag propertyFlag, float value)
        {
            switch (propertyType)
            {
                case EPropertyType.CURRENT_HP:
                    m_currentHp = value;
                    break;
                default:
                    {
                        CPropertyValue propertyValue;
                        if (m_propertyValueMap.TryGetValue(propertyType, out propertyValue))
                        {
                            propertyValue.SetPropertyByFlag(propertyFlag, value);
                        }
                        else
                        {
                            Debuger.Err("设置的属性不存在 : ==>>" + propertyType);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Fields answer transfer level, level, fight power and current HP. Map entries compute
        /// (base + attach) × (1 + scale / 10000), so base 100, attach 20 and scale 2500 give 120 ×
        /// 1.25 = 150. A scale below -10000 makes the multiplier negative; it is logged but still
        /// used. An absent id logs and returns 0.
        /// </summary>
        public virtual float GetPropertyWithType(EPropertyType type)
        {
            switch (type)
            {
                case EPropertyType.TRANSFERLEVEL:
                    {
                        return m_transferLevel;
                    }
                case EPropertyType.LEVEL:
                    {
                        return m_level;
                    }
                case EPropertyType.FIGHTPOWER:
                    {
                        return m_fightPower;
                    }
                case EPropertyType.CURRENT_HP:
                    {
                        return m_currentHp;
                    }
                default:
                    {
                        CPropertyValue propertyValue;
                        if (m_propertyValueMap.TryGetValue(type, out propertyValue))
                        {
                            if (propertyValue.scaleValue < -EXTREMELY_PROPORTIONAL_CONS)
                            {
                                Debuger.Err("m_scaleValue: " + type + "   " + propertyValue.scaleValue + " is lower than -1");
                            }

                            return ((propertyValue.baseValue + propertyValue.attachValue) * (1f + propertyValue.scaleValue / EXTREMELY_PROPORTIONAL_CONS));
                        }
                        else
                        {
                            Debuger.Err("Property: " + type + " is no exits");
                            return 0;
                        }
                    }
            }
        }

        /// <summary>
        /// HP or CURRENT_HP changes send ChangeHp_Event with current and max HP cut to int. Other
        /// ids send ChangeProperty_Event with the result, the applied delta and the entity id. Both
        /// use shared static params that the next dispatch overwrites.
        /// </summary>
        protected void _DispatchPropertyChangeEvent(EPropertyType propertyType, float result, float changeValue)
        {
            if (propertyType == EPropertyType.HP || propertyType == EPropertyType.CURRENT_HP)
            {
                StaticParam.ChangeHpParam.m_Hp = (int)GetPropertyWithType(EPropertyType.CURRENT_HP);
                StaticParam.ChangeHpParam.m_MaxHp = (int)GetPropertyWithType(EPropertyType.HP);
                GetEventDispatcher().DispatchEvent(EEventID.ChangeHp_Event, StaticParam.ChangeHpParam);
            }
            else
            {
                StaticParam.ChangePropertyEventParam.m_propertyType = propertyType;
                StaticParam.ChangePropertyEventParam.m_result = result;
                StaticParam.ChangePropertyEventParam.m_changeValue = changeValue;
                StaticParam.ChangePropertyEventParam.m_entityId = GetEntityID();
                Debuger.Log("属性变化", GetEntityType(), GetEntityID(), propertyType, GetPropertyWithType(propertyType), changeValue);
                GetEventDispatcher().DispatchEvent(EEventID.ChangeProperty_Event, StaticParam.ChangePropertyEventParam);
            }
        }

        /// <summary>
        /// Applies a change and returns the amount actually applied, which is also the event's
        /// delta. CURRENT_HP is clamped by _ChangeCurrentHp, LEVEL and TRANSFERLEVEL take value as
        /// the new absolute value, and FIGHTPOWER adds value cut to int. Map entries are routed by
        /// flag to the base, attach or scale helper; an unknown flag or absent id leaves
        /// changeValue equal to value. The event is dispatched in every case.
        /// </summary>
        public virtual float ChangeProperty(EPropertyType propertyType, EPropertyFlag flag, float value)
        {
            float result = 0f;
            float changeValue = value;
            switch (propertyType)
            {
                case EPropertyType.CURRENT_HP:
                    changeValue = _ChangeCurrentHp(value);
                    result = m_currentHp;
                    break;
                case EPropertyType.LEVEL:
                    SetLevel((int)value);
                    result = value;
                    break;
                case EPropertyType.FIGHTPOWER:
                    m_fightPower = m_fightPower + (int)value;
                    changeValue = (int)value;
                    result = m_fightPower;
                    break;
                case EPropertyType.TRANSFERLEVEL:
                    // The delta is taken before the field is overwritten, so going from 2 to 5
                    // reports 3.
                    changeValue = value - m_transferLevel;
                    m_transferLevel = (int)value;
                    result = m_transferLevel;
                    break;
                default:
                    CPropertyValue propertyValue;
                    if (m_propertyValueMap.TryGetValue(propertyType, out propertyValue))
                    {
                        switch (flag)
                        {
                            case EPropertyFlag.BASE:
                                changeValue = _ChangeBasePropertyValue(propertyValue, value);
                                break;
                            case EPropertyFlag.ATTACH:
                                changeValue = _ChangeAttachPropertyValue(propertyValue, value);
                                break;
                            case EPropertyFlag.PROPORTION:
                                changeValue = _ChangeScalePropertyValue(propertyValue, value);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        Debuger.Err("Property: " + propertyType + " is no exits");
                    }
                    break;
            }

            _DispatchPropertyChangeEvent(propertyType, result, changeValue);
            return changeValue;
        }

        /// <summary>
        /// Keeps base + attach from going below 0. With base 10, attach 5 and change -20 the sum
        /// would be -5, so base becomes -5, the sum becomes 0 and -15 is returned.
        /// </summary>
        private float _ChangeBasePropertyValue(CPropertyValue propertyValue, float changeValue)
        {
            float result = propertyValue.baseValue + propertyValue.attachValue + changeValue;
            if (result < 0)
            {
                float actualChangeValue = 0 - propertyValue.baseValue - propertyValue.attachValue;
                propertyValue.baseValue = -propertyValue.attachValue;
                return actualChangeValue;
            }
            else
            {
                propertyValue.baseValue += changeValue;
                return changeValue;
            }
        }

        /// <summary>
        /// Uses the same clamp as the base helper, but absorbs the shortfall in attach: base 10,
        /// attach 5 and change -20 set attach to -10 and return -15.
        /// </summary>
        private float _ChangeAttachPropertyValue(CPropertyValue propertyValue, float changeValue)
        {
            float result = propertyValue.baseValue + propertyValue.attachValue + changeValue;
            if (result < 0)
            {
                float actualChangeValue = 0 - propertyValue.baseValue - propertyValue.attachValue;
                propertyValue.attachValue = -propertyValue.baseValue;
                return actualChangeValue;
            }
            else
            {
                propertyValue.attachValue += changeValue;
                return changeValue;
            }
        }
        /// <summary>
        /// Keeps the multiplier 1 + scale / 10000 from going negative. Scale -8000 with change
        /// -3000 gives -0.1, so scale is set to -10000 (multiplier 0) and -2000 is returned.
        /// </summary>
        private float _ChangeScalePropertyValue(CPropertyValue propertyValue, float changeValue)
        {
            float result = 1 + (propertyValue.scaleValue + changeValue) / EXTREMELY_PROPORTIONAL_CONS;
            if (result < 0)
            {
                float actualChangeValue = -EXTREMELY_PROPORTIONAL_CONS - propertyValue.scaleValue;
                propertyValue.scaleValue = -EXTREMELY_PROPORTIONAL_CONS;
                return actualChangeValue;
            }
            else
            {
                propertyValue.scaleValue += changeValue;
                return changeValue;
            }
        }

        /// <summary>
        /// Depends only on the entity state being Dead; current HP is not checked.
        /// </summary>
        public bool IsDead()
        {
            if (GetState() == CEntity.EEntityState.Dead)
            {
                return true;
            }
            return false;
        }

        public void BeAttack(params object[] obj)
        {
        }

        public virtual bool BuffAble(CEntity entity)
        {
            return true;
        }

        /// <summary>
        /// Debuffs apply only when the source entity is a CMonster, while BuffAble allows every
        /// source.
        /// </summary>
        public virtual bool DebuffAble(CEntity entity)
        {
            if (entity as CMonster != null)
            {
                return true;
            }
            return false;
        }
    }
}

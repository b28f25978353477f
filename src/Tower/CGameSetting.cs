/*
 * Holds the player's game options, each persisted in PlayerPrefs as a string under its own key.
 * Setting loads its stored value at construction and parses it by the type of its default. Its
 * Value setter applies side effects for the music and effect switches, saves, then calls an
 * optional callback. CGameSetting builds all settings once in its lazily created singleton and
 * registers them by key for SetValue and GetValue. It uses _SettingChange as the callback to
 * refresh volume or broadcast a SettingChange event, and ItemCanPickUp turns the pick-up options
 * into a per-item decision.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    public class CGameSetting
    {
        public class Setting
        {
            public delegate void Fun(string key);

            /// <summary>
            /// Boxed value whose runtime type follows the default: int, float, bool or string.
            /// </summary>
            private object t_value;
            private string    m_key        = string.Empty;
            private Fun       m_fun;
            public Setting(string key, object defaultValue, Fun func = null)
            {
                m_key = key;
                string strValue = PlayerPrefs.GetString(key);
                // A missing key reads as empty, so a first launch uses the default.
                if (string.IsNullOrEmpty(strValue))
                {
                    t_value = defaultValue;
                }
                else if (defaultValue is int)
                {
                    // Parsed through float and truncated, so a stored "80" or "80.5" both give 80.
                    t_value = (int)float.Parse(strValue);
                }
                else if (defaultValue is float)
                {
                    t_value = float.Parse(strValue);
                }
                else if (defaultValue is bool)
                {
                    t_value = bool.Parse(strValue);
                }
                else if (defaultValue is string)
                {
                    t_value = strValue;
                }

                // For a default of any other type with a stored string, t_value is left null.
                m_fun = func;
            }

            public object Value
            {
                get { return t_value; }
                set
                {
                    // Compares object references, so a newly boxed equal value still counts as a
                    // change and runs the side effects, the save and the callback.
                    if (t_value != value)
                    {
                        t_value = value;
                        if (m_key == "SndMusicOn")
                        {
                            // The cast needs a bool; giving SndMusicOn a value of any other type
                            // throws InvalidCastException.
                            if (!(bool)t_value)
                            {
                                CAudioManager.GetInstance().StopAllType(SndTypeMusic.SndTypeMusic);
                                // Turning music off also stops and clears the map's ambient
                                // sounds, while turning it back on restarts only the BGM.
                                MapSoundManager.GetInstance().UnInitialize();
                            }
                            else
                            {
                                CMap.GetInstance().PlayBGM();
                            }
                        }

                        if (m_key == "SndEffectOn" && (bool) t_value == false)
                        {
                            CAudioManager.GetInstance().StopAllType(SndTypeMusic.SndTypeEffect);
                        }

                        // Stored with ToString, which the constructor parses back: true becomes
                        // "True" for bool.Parse and 0.8f becomes "0.8" for float.Parse.
                        PlayerPrefs.SetString(m_key, t_value.ToString());
                        PlayerPrefs.Save();
                        // The callback runs after the save, so it sees the persisted value.
                        if (m_fun != null)
                        {
                            m_fun(m_key);
                        }
                    }
                }
            }

            [LuaInterface.NoToLua]
            public T GetValue<T>()
            {

                // An exact type match returns the stored value unchanged.
                if (t_value is T)
                {
                    return (T)t_value;
                }

                object value = null;

                // Numeric conversions: UseBloodPercent stores int 80, so GetValue<double>()
                // returns 80.0, and a float 0.8f read as double comes out as about 0.800000012.
                if (typeof(T) == typeof(int))
                {
                    value = Convert.ToInt32(t_value);
                }
                else if (typeof(T) == typeof(float))
                {
                    value = Convert.ToSingle(t_value);
                }
                else if (typeof(T) == typeof(double))
                {
                    value = Convert.ToDouble(t_value);
                }

                if (value != null)
                {
                    return (T)value;
                }

                // Any other mismatch, such as GetValue<bool>() on an int, throws
                // InvalidCastException.
                return (T)t_value;
            }
        }

        /// <summary>
        /// Key-to-setting table for SetValue and GetValue; AutoRevive is not added to it, so
        /// lookups by that key miss.
        /// </summary>
        private Dictionary<string, Setting> _settingDict;

        public Setting SndMusicOn;          // 是否开启背景音乐
        public Setting LastMusicVolume;
        public Setting SndMusicVolume;          // 背景音乐音量
        public Setting SndEffectOn;         // 是否开启声音音效
        public Setting LastEffectcVolume;
        public Setting SndEffectVolume;         // 音效音量
        public Setting AutoBuyBlood;        // 血不够自动购买
        public Setting AutoUseBlood;        // 自动使用血
        public Setting UseBigBlood;         // 优先使用大药
        public Setting UseBloodPercent;     // 加血量百分比
        public Setting AutoTransfer;        // 是否开启自动传送
        public Setting AutoTransferPercent; // 自动传送血量阀值
        public Setting AutoRevive;          // 自动复活
        public Setting AvoidBoss;           // 是否避开BOSS
        public Setting AutoPickUp;          // 自动拾取
        public Setting AutoPickUpItem;      // 自动拾取物品
        public Setting AutoPickUpMoney;     // 自动拾取金币
        public Setting WelcomeWndOn;        // 进入游戏场景时显示欢迎界面
        public Setting XingNeng;            // 性能过滤
        public Setting XN_Wanjia;           // 是否开启玩家个数显示（已经作废）
        public Setting XN_Guaiwu;           // 是否开启怪物个数显示（已经作废）
        public Setting Title;               // 是否显示称号
        public Setting ShakeCamera;         // 摄像机抖动
        public Setting ScreenEffect;
        public Setting FlowerEffect;       // 鲜花特效是否显示
        public Setting OtherPlayerEffect;  // 其他角色是否显示特效
        public Setting HangUpType;          //自动挂机打怪方式

        /// <summary>
        /// Each Setting reads PlayerPrefs as it is built; only the two volumes, Title and
        /// OtherPlayerEffect get _SettingChange as their callback.
        /// </summary>
        private CGameSetting()
        {
            _settingDict = new Dictionary<string, Setting>();
            // 默认设置
            AutoBuyBlood = new Setting("AutoBuyBlood", true);
            AutoUseBlood = new Setting("AutoUseBlood", true);
            UseBigBlood = new Setting("UseBigBlood", true);
            UseBloodPercent = new Setting("UseBloodPercent", 80);
            AutoTransfer = new Setting("AutoTransfer", false);
            AutoTransferPercent = new Setting("AutoTransferPercent", 80);
            AutoRevive = new Setting("AutoRevive", false);
            AvoidBoss = new Setting("AvoidBoss", false);
            AutoPickUp = new Setting("AutoPickUp", 1);
            AutoPickUpItem = new Setting("AutoPickUpItem", true);
            AutoPickUpMoney = new Setting("AutoPickUpMoney", true);
            SndMusicOn = new Setting("SndMusicOn", true);
            SndMusicVolume = new Setting("SndMusicVolume", .8f, _SettingChange);
            LastMusicVolume = new Setting("LastMusicVolume", .8f);
            SndEffectOn = new Setting("SndEffectOn", true);
            SndEffectVolume = new Setting("SndEffectVolume", .8f, _SettingChange);
            LastEffectcVolume = new Setting("LastEffectcVolume", .8f);
            XingNeng = new Setting("XingNeng", 2);
            XN_Guaiwu = new Setting("XN_Guaiwu", false);
            XN_Wanjia = new Setting("XN_Wanjia", false);
            Title = new Setting("Title", true, _SettingChange);
            ShakeCamera = new Setting("ShakeCamera", true);
            ScreenEffect = new Setting("ScreenEffect", true);
            FlowerEffect = new Setting("FlowerEffect", true);
            OtherPlayerEffect = new Setting("OtherPlayerEffect", true, _SettingChange);
            HangUpType = new Setting("HangUpType", 1);

            _settingDict["AutoBuyBlood"] = AutoBuyBlood;
            _settingDict["AutoUseBlood"] = AutoUseBlood;
            _settingDict["UseBigBlood"] = UseBigBlood;
            _settingDict["UseBloodPercent"] = UseBloodPercent;
            _settingDict["AutoTransfer"] = AutoTransfer;
            _settingDict["AutoTransferPercent"] = AutoTransferPercent;
            _settingDict["AvoidBoss"] = AvoidBoss;
            _settingDict["AutoPickUp"] = AutoPickUp;
            _settingDict["AutoPickUpItem"] = AutoPickUpItem;
            _settingDict["AutoPickUpMoney"] = AutoPickUpMoney;
            _settingDict["SndMusicOn"] = SndMusicOn;
            _settingDict["SndMusicVolume"] = SndMusicVolume;
            _settingDict["LastMusicVolume"] = LastMusicVolume;
            _settingDict["SndEffectOn"] = SndEffectOn;
            _settingDict["SndEffectVolume"] = SndEffectVolume;
            _settingDict["LastEffectcVolume"] = LastEffectcVolume;
            _settingDict["XingNeng"] = XingNeng;
            _settingDict["XN_Guaiwu"] = XN_Guaiwu;
            _settingDict["XN_Wanjia"] = XN_Wanjia;
            _settingDict["ShakeCamera"] = ShakeCamera;
            _settingDict["ScreenEffect"] = ScreenEffect;
            _settingDict["FlowerEffect"] = FlowerEffect;
            _settingDict["OtherPlayerEffect"] = OtherPlayerEffect;
            _settingDict["HangUpType"] = HangUpType;
            _settingDict["Title"] = Title;
        }


        private static CGameSetting m_instance;

        public static CGameSetting GetInstance()
        {
            if (m_instance == null)
            {
                // Created on first call, which is also when every Setting first reads PlayerPrefs.
                m_instance = new CGameSetting();
            }
            return m_instance;
        }

        /// <summary>
        /// Restores only ten gameplay settings, while sound, performance and display settings keep
        /// their values; each assignment goes through the setter, so each is saved.
        /// </summary>
        public void Reset()
        {
            AutoBuyBlood.Value = true;
            AutoUseBlood.Value = true;
            UseBigBlood.Value = true;
            UseBloodPercent.Value = 80;
            AutoTransfer.Value = false;
            AutoTransferPercent.Value = 80;
            AutoRevive.Value = false;
            AvoidBoss.Value = false;
            AutoPickUp.Value = 1;
            Title.Value = true;
        }

        private void _SettingChange(string key)
        {
            if (key.Equals("SndMusicVolume"))
            {
                // A volume outside 0 to 1 is ignored; in range, _SetVolume is called with -1.
                double value = SndMusicVolume.GetValue<double>();
                if (value <= 1 && value >= 0)
                    CAudioManager.GetInstance()._SetVolume(-1);
            }
            else if (key.Equals("SndEffectVolume"))
            {
                double value = SndEffectVolume.GetValue<double>();
                if (value <= 1 && value >= 0)
                    CAudioManager.GetInstance()._SetVolume(-1);
            }
            else
            {
                // Title and OtherPlayerEffect reach this branch. The param is pooled and handed
                // back right after DispatchEvent, so listeners must read it during the dispatch
                // and not keep it.
                OneParam param = CClassCacheManager.New<OneParam>();
                param.value = key;
                Global.g_eventDispatcher.DispatchEvent(EEventID.SettingChange, param);
                CClassCacheManager.Delete(param);
            }
        }


        // 设置设置
        public void SetValue(string key, object value) {
            Setting t_setting = null;

            // Unknown keys are ignored.
            if (_settingDict.TryGetValue(key, out t_setting)) {
                t_setting.Value = value;
            }
        }

        // 获取设置
        public object GetValue(string key) {
            Setting t_setting = null;

            if (_settingDict.TryGetValue(key, out t_setting)) {
                return t_setting.Value;
            }

            // Null for unknown keys, including AutoRevive.
            return null;
        }

        // 道具是否需要拾取
        public bool ItemCanPickUp(int itemId) {
            // An id of -1 is decided by AutoPickUpMoney alone.
            if (itemId == -1) {
                return AutoPickUpMoney.GetValue<bool>();
            }

            t_itemBean t_item = ConfigBean.getBean<t_itemBean, int>(itemId);

            if (t_item == null) {
                // Items missing from config are never picked up.
                return false;
            }

            if (t_item.t_type == 0) {
                // Type 0 items compare their configured t_default with the AutoPickUp level: with
                // level 1, t_default 2 is picked up and t_default 0 is not.
                return t_item.t_default >= AutoPickUp.GetValue<int>();
            }

            // All other item types follow the AutoPickUpItem switch.
            return AutoPickUpItem.GetValue<bool>();
        }
    }
}

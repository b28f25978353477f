/*
 * Keeps one shared backpack service that, once InitService has run, listens on the global event
 * dispatcher for currency-change network packets. It deserializes each packet into a
 * ResCurrencyChanged message and passes the currency and its value, cast to int, to the role
 * singleton. Any other parameter type is logged as an error.
 */
using UnityEngine;
using Message;
using UCommon;
using LockStepUtils;
using Network;

namespace Tower
{
    /// <summary>
    /// 主角的背包服务.
    /// </summary>
    class CBackpackService
    {
        private static CBackpackService instance;

        public CBackpackService()
        {

        }

        public static CBackpackService GetInstance()
        {
            if (instance == null)
            {
                instance = new CBackpackService();
            }
            return instance;
        }


        private void ResCurrencyChanged(IParam param)
        {
            StaticParam.CNetworkByte temp = param as StaticParam.CNetworkByte;
            if (temp != null)
            {
                ResCurrencyChanged message = MessageTools.deserialize<ResCurrencyChanged>(temp.m_content, temp.m_len);
                Debuger.Log("货币变化", message.Currency, message.value);
                CRole.GetInstance().CurrencyChanged(message.Currency, (int)message.value);
            }
            else
            {
                Debuger.Err("CBackpackService 参数类型不是OneParam. info: ", param.GetType().FullName);
            }
        }


        public void InitService()
        {
            Global.g_eventDispatcher.AddEventListener(EEventID.ResCurrencyChanged_Change, ResCurrencyChanged, this);
        }

        public void UninitService()
        {
            // Removes listeners by owner, which undoes the AddEventListener in InitService because
            // this object was passed as the owner there.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }

    }
}

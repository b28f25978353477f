/*
 * Implements the channel SDK as calls into Android through AndroidCallObject, with a lazily
 * created singleton. SetListener must run first: it records the listener object's name, reports
 * gameInitSuccess to Android with it, and subscribes to the global SDKLogin, SDKLogout and SDKPay
 * events. Login and logout events send bare commands; pay events are checked, turned into a JSON
 * product and role description, and sent as "pay". UpdateRoleInfo sends the same role fields as
 * "setRoleInfo", and the two UserInfo overloads store and return the logged-in user.
 */
using SimpleJSON;
using System;
using UnityEngine;
using Tower;

namespace calbebex
{
    public class CALBEBEX : SDKInterface
    {
        private static CALBEBEX _instance;

        private UserInfo m_userInfo;

        private string gameObjectName;

        public static CALBEBEX Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CALBEBEX();
                }
                return _instance;
            }
        }

        public void SetListener(CALBEBEXListener listener)
        {
            Debug.Log("-----------------------------------------CALBEBEX-------------------------------------------" + listener.gameObject.name);
            gameObjectName = listener.gameObject.name;

            SDKCallAndroid("gameInitSuccess", listener.gameObject.name);
            // Listeners tied to this object are removed before the three handlers are added, so a
            // repeated call re-registers rather than stacking handlers.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
        }

        private void _Login(IParam p)
        {
            Debug.Log("登录-----------------------");
            SDKCallAndroid("login");
        }

        private void _Logout(IParam p)
        {
            SDKCallAndroid("logout");
        }

        private void _Pay(IParam param)
        {
            // Anything other than a StaticParam.CPayInfoParam, including null, is rejected with an
            // error log.
            if (param == null || !(param is StaticParam.CPayInfoParam))
            {
                Debug.LogError("请求支付，但是支付信息为空");
                return;
            }
            StaticParam.CPayInfoParam payInfoParam = (StaticParam.CPayInfoParam)param;
            var orderInfo = payInfoParam.GetOrderInfo();
            var roleInfo = payInfoParam.GetRoleInfo();
            // A missing order or role stops the payment here; nothing is sent to Android.
            if (orderInfo == null || roleInfo == null)
            {
                Debug.LogError("支付失败，订单信息：" + orderInfo + " 角色信息：" + roleInfo);

                PayResult payResult = new PayResult();
                payResult.orderId = "-1";
                payResult.cpOrderId = (orderInfo == null ? "0" : orderInfo.cpOrderID);
                payResult.extraParam = (orderInfo == null ? null : orderInfo.extrasParams);
                return;
            }
            Pay(orderInfo, roleInfo);
        }

        private void Pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo)
        {
            if (orderInfo == null || gameRoleInfo == null)
            {
                Debug.Log("调用Pay函数参数传递有误-----------------------");
                return;
            }

            // Any exception while building the JSON or calling Android is logged and swallowed, so
            // the event raiser gets no failure signal.
            try
            {
                // Scales the caller's OrderInfo in place before it is serialized: a price of 60 is
                // sent as productPrice "6", and the stored price stays 6 afterwards.
                orderInfo.price *= 0.1;

                JSONClass jsonClass = new JSONClass();
                jsonClass.Add("productId", orderInfo.goodsID);
                jsonClass.Add("productName", orderInfo.goodsName);
                jsonClass.Add("productDesc", orderInfo.goodsDesc);
                jsonClass.Add("productPrice", orderInfo.price.ToString());
                jsonClass.Add("productCount", orderInfo.count.ToString());
                jsonClass.Add("productType", "0"); // 0 是虚拟货币  1是实物   
                jsonClass.Add("coinName", orderInfo.goodsName);
                jsonClass.Add("coinRate", "10");  //钻石的数量
                jsonClass.Add("extendInfo", orderInfo.extrasParams);  //服务器端中间传值

                jsonClass.Add("roleId", gameRoleInfo.gameRoleID);  //角色的ID
                jsonClass.Add("roleName", gameRoleInfo.gameRoleName); //角色的昵称
                jsonClass.Add("zoneId", gameRoleInfo.serverID);
                jsonClass.Add("zoneName", gameRoleInfo.serverName);
                jsonClass.Add("partyName", gameRoleInfo.partyName);
                jsonClass.Add("roleLevel", gameRoleInfo.gameRoleLevel);
                jsonClass.Add("roleVipLevel", gameRoleInfo.vipLevel);
                jsonClass.Add("balance", gameRoleInfo.gameRoleBalance);

                SDKCallAndroid("pay", jsonClass.ToString());
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        public override string GetChannelType()
        {
            return "-1";
        }

        /// <summary>
        /// Two overloads share the name UserInfo: this one stores the user, the parameterless one
        /// below returns it, null until first set.
        /// </summary>
        public void UserInfo(UserInfo userInfo)
        {
            this.m_userInfo = userInfo;
        }

        public void RoleLevelUp(int level)
        {
            SDKCallAndroid("onRoleLevelUp", level.ToString());
        }

        public UserInfo UserInfo()
        {
            return m_userInfo;
        }

        /// <summary>
        /// Every Android call in this class goes through here; extra arguments are passed on as the
        /// params array.
        /// </summary>
        private void SDKCallAndroid(string method, params object[] param)
        {
            AndroidCallObject.Singleton.AndroidCallMethod(method, param);
        }

        /**
      * 设置角色信息
      */
        public override void UpdateRoleInfo(GameRoleInfo roleInfo, bool isCreate)
        {
            // Sends the same role keys as Pay plus isNewRole, "1" for a newly created role and "0"
            // otherwise.
            JSONClass jsonClass = new JSONClass();
            jsonClass.Add("roleId", roleInfo.gameRoleID);
            jsonClass.Add("roleName", roleInfo.gameRoleName);
            jsonClass.Add("zoneId", roleInfo.serverID);
            jsonClass.Add("zoneName", roleInfo.serverName);
            jsonClass.Add("partyName", roleInfo.partyName);
            jsonClass.Add("roleLevel", roleInfo.gameRoleLevel);
            jsonClass.Add("roleVipLevel", roleInfo.vipLevel);
            jsonClass.Add("balance", roleInfo.gameRoleBalance);
            jsonClass.Add("isNewRole", isCreate ? "1" : "0");
            SDKCallAndroid("setRoleInfo", jsonClass.ToString());
        }
    }
}

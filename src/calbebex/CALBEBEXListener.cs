using SimpleJSON;
using System;
using UnityEngine;
using Tower;

namespace calbebex
{
    /// <summary>
    /// Receives the CALBEBEX SDK's replies by method name on the GameObject passed to
    /// gameInitSuccess, and raises them as game events. Replies are JSON text; the method and key
    /// names are the bridge's own (chosen like the CALBEBEX requests).
    /// </summary>
    public class CALBEBEXListener : MonoBehaviour
    {
        /// <summary>
        /// {"uid","token"}: stores the user on CALBEBEX before LoginSuccess, so listeners see it.
        /// </summary>
        public void onLoginSuccess(string data)
        {
            try
            {
                JSONNode json = JSONNode.Parse(data);
                UserInfo userInfo = new UserInfo();
                userInfo.uid = json["uid"].Value;
                userInfo.userName = userInfo.uid;
                userInfo.token = json["token"].Value;
                CALBEBEX.Instance.UserInfo(userInfo);

                StaticParam.CLoginParam loginParam = StaticParam.sLoginParam;
                loginParam.SetUserId(userInfo.uid);
                loginParam.SetUserToken(userInfo.token);
                loginParam.SetChannelId(CALBEBEX.Instance.GetChannelType());
                Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess, loginParam);
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                onLoginFailed("登录异常");
            }
        }

        public void onLoginFailed(string data)
        {
            ErrorMsg errMsg = new ErrorMsg();
            errMsg.errMsg = data;
            StaticParam.CErrorMsgParam errorParam = StaticParam.sErrorMsgParam;
            errorParam.SetErrorMessage(errMsg);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed, errorParam);
        }

        public void onLogoutSuccess(string data)
        {
            CALBEBEX.Instance.UserInfo(null);
            Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess, null);
        }

        public void onPaySuccess(string data)
        {
            _PayResult(EEventID.PaySuccess, data);
        }

        public void onPayFailed(string data)
        {
            _PayResult(EEventID.PayFailed, data);
        }

        public void onPayCancel(string data)
        {
            _PayResult(EEventID.PayCancel, data);
        }

        public void onExit(string data)
        {
            CALBEBEX.Instance.UserInfo(null);
            Application.Quit();
        }

        /// <summary>
        /// {"orderId","cpOrderId","extendInfo"}: the extendInfo that Pay sent comes back as extraParam.
        /// </summary>
        private void _PayResult(EEventID id, string data)
        {
            PayResult payResult = new PayResult();
            try
            {
                JSONNode json = JSONNode.Parse(data);
                payResult.orderId = json["orderId"].Value;
                payResult.cpOrderId = json["cpOrderId"].Value;
                payResult.extraParam = json["extendInfo"].Value;
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
            StaticParam.CPayResultParam payParam = StaticParam.sPayResultParam;
            payParam.SetpayResult(payResult);
            Global.g_eventDispatcher.DispatchEvent(id, payParam);
        }
    }
}

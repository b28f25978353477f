/*
 * Android platform results arrive here as methods that take strings (or nothing), and are turned
 * into game events on Global.g_eventDispatcher; along the way the logged-in user is stored in or
 * cleared from the SelroTor singleton. Start sets up the other direction: the game's SDKLogin,
 * SDKLogout, SDKPay and SDKExit events become requests on SelroTor. The static StaticParam objects
 * are filled in and dispatched instead of building new parameters. Login and logout failures, and
 * account switches, fall back to _Login, which asks for a platform login when no user is stored or
 * replays the stored one as LoginSuccess.
 */
using UnityEngine;
using System;
using Data.Beans;
using Tower;
using selrotor;
using SimpleJSON;


namespace selrotor
{
	//安卓调用类型
	public class SelroTorCallback:MonoBehaviour
	{

		public SelroTorCallback ()
		{
		}

		/// <summary>
		/// Expects a top-level token and a nested data object holding uuid; data is turned back
		/// into text and parsed again. Example: {"token":"t","data":{"uuid":"u"}} gives user id u
		/// and token t. Any exception along the way sends LoginFailed with a fixed message instead.
		/// </summary>
		public void OnLoginSuccess (string data){
			StaticParam.CLoginParam loginParam = StaticParam.sLoginParam;
			try{
				Debug.Log(data);
				JSONClass jtop = JSONNode.Parse (data) as JSONClass;
				string jdata = jtop ["data"].ToString ();
				JSONClass json = JSONNode.Parse (jdata) as JSONClass;
				loginParam.SetUserId (json ["uuid"].Value);
				loginParam.SetUserToken (jtop["token"].Value);
				loginParam.SetChannelId(SelroTor.getInstance().GetChannelType());
				UserInfo userInfo = new UserInfo();
				userInfo.uid = loginParam.GetUserId ();
				userInfo.token = loginParam.GetUserToken ();
				UserInfo old=SelroTor.getInstance().UserInfo ();
				// The stored user is replaced before LoginSuccess goes out, so listeners already
				// see IsLogin as true.
				SelroTor.getInstance().UserInfo(userInfo);
				Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess,loginParam);
			}catch(Exception ex){
				Debug.LogError(ex.ToString());
				ErrorMsg errMsg = new ErrorMsg();
				errMsg.errMsg = "登录异常";
				StaticParam.CErrorMsgParam errorParam = StaticParam.sErrorMsgParam;
				errorParam.SetErrorMessage(errMsg);
				Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed,errorParam);
			}
		}
		
		/** 
	     * 登录失败结果回调
		 * data中的errorMsg为错误信息描述
	     */
		private void OnLoginFailed(string data)
		{
			Debug.Log(" 登录失败: " + data);
			ErrorMsg msg = new ErrorMsg ();
			// Null or empty data, or JSON that fails to parse, leaves errMsg unset; LoginFailed is
			// sent either way, and then _Login asks the platform again if no user is stored.
			if (data != null && data.Length > 0) 
			{
				try
				{
					JSONClass json = JSON.Parse (data) as JSONClass;
					msg.errMsg = json["errorMsg"].Value;
				}
				catch (Exception ex)
				{
					Debug.LogError(ex.ToString());
				}
			}
			StaticParam.CErrorMsgParam errorParam = StaticParam.sErrorMsgParam;
			errorParam.SetErrorMessage(msg);
			Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed,errorParam);
			_Login (null);
		}
		

		/**
		 * 退出账户成功后回调
		 */

		private void OnLogoutSuccess()
		{
			Debug.Log(" 登出成功");
			// Clearing the user first makes IsLogin false and makes the next _Login a fresh
			// platform login.
			SelroTor.getInstance().UserInfo(null);
			Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess,null);
		}

		/**
		 * 退出账户失败结果回调
		 */
		private void OnLogoutFailed(string data)
		{
			Debug.Log(" 登出失败");
			StaticParam.CErrorMsgParam errorParam = StaticParam.sErrorMsgParam;
			ErrorMsg msg = new ErrorMsg();
			// The raw string becomes the message without any parsing.
			msg.errMsg = data;
			errorParam.SetErrorMessage(msg);
			Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutFailed,errorParam);
			_Login (null);
		}

		
		/**
		 * 切换账号回调，游戏重新走登录流程
		 */
		private void OnAccountSwitch(string data)
		{
			Debug.Log(" 切换账号");

			Debug.LogError ("snake onAccountSwitch 不应被回调");
			// Still falls back to _Login so the game goes back into login.
			_Login (null);
		}

        
		
		/**
		 * 支付成功回调
		 * data为以'$'分隔的支付信息
		 */
		private void OnPaySuccess(string data)
		{
			
			// Empty data is logged and dropped; no PaySuccess is sent.
			if (data == null || data.Length == 0) 
			{
				Debug.LogError("收到购买成功的回调，但是订单信息为空");
				return;
			}
			StaticParam.CPayResultParam payParam = StaticParam.sPayResultParam;
			// The whole string is kept as extraParam.
			payParam.GetPayResult().extraParam = data;
			Global.g_eventDispatcher.DispatchEvent(EEventID.PaySuccess,payParam);
		
			MonoBehaviour.print("购买成功------------------------------------------------------------------------>>>返回字符串："+data);

           
            // The text before the first '$' must parse as an integer; if it does not, int.Parse
            // throws, after PaySuccess has already gone out.
            string[] strArr = data.Split(new char[] { '$' });
            int payGoldNum=int.Parse(strArr[0]);
        }


		/**
		 * 支付失败回调
		 */
		private void OnPayFailed(string data)
		{
			Debug.LogError("购买失败"+data);
			
			StaticParam.CPayResultParam payParam = StaticParam.sPayResultParam;
			// Sets extraParam back to null so no data from an earlier success stays in the shared
			// object.
			payParam.GetPayResult().extraParam = null;
			Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed,payParam);
			
		}

		/**
		 * 退出确认回调,游戏在此进行退出操作
		 */
		private void OnExitSuccess()
		{
			Debug.Log("退出成功");
			SelroTor.getInstance().UserInfo(null);
			Application.Quit();
		}

		private void OnExitFailed(string data){
			Debug.LogError("退出失败");
		}
		

        void Start()
        {
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _Exit,this);
        }

        public void _Login(IParam param)
        {
            // With no stored user a platform login is requested. Otherwise the stored uid and
            // token are sent again as LoginSuccess, and the platform is asked only for the channel
            // id.
            if (SelroTor.getInstance().UserInfo () == null) {
                Debug.Log ("===============================================================>>>>>>>>>>SDK登录");
				SelroTor.getInstance().Login("new_Login");
			} else {
				try{
					Debug.Log("断线重新登录！！！！！！！！！！！！！！！！！！！！！！！userId："+SelroTor.getInstance().UserInfo().uid);
                    StaticParam.CLoginParam loginParam = StaticParam.sLoginParam;
                    loginParam.SetUserId (SelroTor.getInstance().UserInfo ().uid);
					loginParam.SetUserToken (SelroTor.getInstance().UserInfo ().token);
					loginParam.SetChannelId(SelroTor.getInstance().GetChannelType());
				
					Global.g_eventDispatcher.DispatchEvent(EEventID.LoginSuccess,loginParam);
				}catch (Exception ex) {
					Debug.LogError(ex);
				}
			}
        }


        public void _Logout(IParam param)
        {
            Debug.Log("-----------------------------------切换账号-----------------------------------");
			SelroTor.getInstance ().AccountSwitch ();         
        }

        public void _Pay(IParam param)
        {
            // A null param, or one of another type, is rejected with only a log line.
            if (param == null || !(param is StaticParam.CPayInfoParam))
            {
                Debug.LogError("请求支付，但是支付信息为空");
                return;
            }

            StaticParam.CPayInfoParam payInfoParam = (StaticParam.CPayInfoParam) param;

            OrderInfo orderInfo = payInfoParam.GetOrderInfo();
            GameRoleInfo gameRoleInfo = payInfoParam.GetRoleInfo();
            if (orderInfo == null || gameRoleInfo == null)
            {
                Debug.LogError("支付失败，订单信息：" + orderInfo + " 角色信息：" + gameRoleInfo);

                PayResult result = new PayResult
                {
                    orderId = "-1",
                    extraParam = orderInfo == null ? null : orderInfo.extrasParams,
                };

                result.cpOrderId = orderInfo == null ? "0" : orderInfo.cpOrderID;
                // Reports the failure through OnPayFailed, which dispatches PayFailed with
                // extraParam set to null.
                OnPayFailed("订单信息为空");
                return;
            }
			
			SelroTor.getInstance().Pay(orderInfo, gameRoleInfo);
		}
		
		
        public void _Exit(IParam param)
        {
            // When the platform has its own exit confirmation, Exit is called directly; otherwise
            // a dialog is shown whose buttons call back onShowTipsOK or onShowTipsCancel by name.
            if(SelroTor.getInstance().HasExitConfirm()) {
                SelroTor.getInstance().Exit();
            } else {
                SelroTor.getInstance().ShowTips("提示","是否退出游戏","退出","取消","onShowTipsOK","onShowTipsCancel");
            }
        }
        public void onShowTipsOK()
        {
            // Confirming the dialog hands the exit over to the platform through SelroTor.Exit.
            SelroTor.getInstance().Exit();
        }
        public void onShowTipsCancel()
        {
        }

        public void ReCheck()
        {
        }
       
	}
}

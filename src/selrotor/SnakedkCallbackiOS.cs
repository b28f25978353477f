/*
 * iOS platform results arrive here in the same way as in the Android callback class, but the
 * requests go to SelroToriOS. Handlers come in two layers. The string-argument methods, most of
 * them capitalised, parse or wrap the raw JSON and pass ErrorMsg, PayResult or param objects to
 * the typed methods. Those typed methods fill the static StaticParam objects and dispatch the
 * login, logout and pay events on Global.g_eventDispatcher. Start subscribes the game's SDK events
 * to requests on SelroToriOS. Unlike the Android class, _Login only asks for a login when no user
 * is stored, and ReCheck calls it when IsLogin reports false.
 */
using UnityEngine;
using System;
using Data.Beans;
using Tower;
using selrotor;
using SimpleJSON;


namespace selrotor
{
	//Ios调用的消息回调类
	public class SnakedkCallbackiOS:MonoBehaviour
	{


		public SnakedkCallbackiOS ()
		{
		}
		/// <summary>
		/// Reads both uuid and token from the nested data object, whereas the Android handler takes
		/// the token from the top level.
		/// </summary>
		public void onLoginSuccess (string data){
			StaticParam.CLoginParam loginParam = StaticParam.sLoginParam;
			try{
				Debug.Log(data);
				JSONClass jtop = JSONNode.Parse (data) as JSONClass;
				string jdata = jtop ["data"].ToString ();
				JSONClass json = JSONNode.Parse (jdata) as JSONClass;
				loginParam.SetUserId (json ["uuid"].Value);
				loginParam.SetUserToken (json["token"].Value);
				loginParam.SetChannelId(SelroToriOS.getInstance().GetChannelType());
				UserInfo userInfo = new UserInfo();
				userInfo.uid = loginParam.GetUserId ();
				userInfo.token = loginParam.GetUserToken ();
				UserInfo old=SelroToriOS.getInstance().UserInfo ();
				SelroToriOS.getInstance().UserInfo(userInfo);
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

		/// <summary>
		/// errMsg goes into the shared error param as given, and no login retry follows, unlike the
		/// logout failure path.
		/// </summary>
		public void onLoginFailed(ErrorMsg errMsg){

			StaticParam.CErrorMsgParam errorParam = StaticParam.sErrorMsgParam;
			errorParam.SetErrorMessage(errMsg);
			Global.g_eventDispatcher.DispatchEvent(EEventID.LoginFailed,errorParam);
		}


		public void onLogoutSuccess()
		{
			SelroToriOS.getInstance().UserInfo(null);
			Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutSuccess,null);
		}

		public void onLogoutFailed(StaticParam.CErrorMsgParam errorParam)
		{
			Global.g_eventDispatcher.DispatchEvent(EEventID.LogoutFailed,errorParam);
			// _Login requests a login only when no user is stored.
			_Login (null);
		}

		private void OnAccountSwitch(string data)
		{
			Debug.LogError ("snake onAccountSwitch 不应被回调");
		}

		public void onPaySuccess(PayResult payResult)
		{
			StaticParam.CPayResultParam payParam = StaticParam.sPayResultParam;
			payParam.GetPayResult().extraParam = payResult.extraParam;
			Global.g_eventDispatcher.DispatchEvent(EEventID.PaySuccess,payParam);
		}

		public void onPayFailed(PayResult payResult)
		{
			StaticParam.CPayResultParam payParam = StaticParam.sPayResultParam;
			payParam.GetPayResult().extraParam = payResult.extraParam;
			Global.g_eventDispatcher.DispatchEvent(EEventID.PayFailed,payParam);
		}
		public void onExitSuccess(){
			Debug.Log("退出成功");
			SelroToriOS.getInstance().UserInfo(null);
			Application.Quit();
		}
		public void onExitFailed(){
			
		}
		
		public void onShowTipsCancel()
		{
		}


		//old interface
		public void OnLoginSuccess(string msg)
		{
			
			SimpleJSON.JSONNode obj = SimpleJSON.JSONNode.Parse(msg);
			UserInfo  usr = new UserInfo();
			usr.uid = obj["uuid"].Value;
			usr.token = obj["token"].Value;
			// The old payload has uuid and token at the top level, so it is wrapped to match
			// onLoginSuccess. Example: {"uuid":"u","token":"t"} becomes
			// {"data":{"uuid":"u","token":"t"}}.
			onLoginSuccess("{\"data\":" + obj.ToString() + "}");
			Debug.Log("登录成功");
		}
		
		public void OnLoginFailed(string msg)
		{
			SimpleJSON.JSONNode obj = SimpleJSON.JSONNode.Parse(msg);
			ErrorMsg obj1 = new ErrorMsg();
			// Only the errorMsg field is read and passed on.
			obj1.errMsg = obj["errorMsg"].Value;
			onLoginFailed(obj1);
			Debug.Log("登录失败");
		}
		
		public void OnLogoutSuccess(string msg){
			onLogoutSuccess();
			
		}
		
		/// <summary>
		/// String overload of onLogoutFailed: the raw text becomes the message, and the param
		/// overload does the dispatch and the _Login fallback.
		/// </summary>
		public void onLogoutFailed(string msg){
			StaticParam.CErrorMsgParam errorParam = StaticParam.sErrorMsgParam;
			ErrorMsg msg1 = new ErrorMsg();
			msg1.errMsg = msg;
			errorParam.SetErrorMessage (msg1);
			onLogoutFailed(errorParam);
		}
		public void OnPaySuccess(string msg)
		{
			SimpleJSON.JSONNode obj = SimpleJSON.JSONNode.Parse(msg);
			PayResult pr = new PayResult();
			// cpOrderId, orderId and extraParam are read by key, but only extraParam reaches the
			// dispatched param in onPaySuccess; the failure path below works the same way.
			pr.cpOrderId = obj["cpOrderId"].Value;
			pr.orderId = obj["orderId"].Value;
			pr.extraParam = obj["extraParam"].Value;
			onPaySuccess(pr);
			Debug.Log("购买成功");
		}

		public void OnPayFailed(string msg){
			SimpleJSON.JSONNode obj = SimpleJSON.JSONNode.Parse(msg);
			PayResult pr = new PayResult();
			pr.cpOrderId = obj["cpOrderId"].Value;
			pr.orderId = obj["orderId"].Value;
			pr.extraParam = obj["extraParam"].Value;
			onPayFailed(pr);
			Debug.Log("购买失败");
		}

		public void OnExitSuccess(string msg){
			onExitSuccess();
		}
		public void OnExitFailed(string msg){
		    onExitFailed();
		}
		public void onShowTipsOK() 
		{
			// The method name matches the okCall string that _ExitGame passes to ShowTips.
			SelroToriOS.getInstance().ExitGame();		
		}

	    void Start()
	    {
	        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogin, _Login, this);
	        Global.g_eventDispatcher.AddEventListener(EEventID.SDKLogout, _Logout, this);
	        Global.g_eventDispatcher.AddEventListener(EEventID.SDKPay, _Pay, this);
	        Global.g_eventDispatcher.AddEventListener(EEventID.SDKExit, _ExitGame, this);
	    }

	    public void _Login(IParam param)
	    {
            // With a user already stored nothing happens here, whereas the Android version replays
            // LoginSuccess.
            if (SelroToriOS.getInstance().UserInfo() == null)
			{
				SelroToriOS.getInstance().OnLogin(string.Empty);
			}
	    }


	    public void _Logout(IParam param)
	    {
			SelroToriOS.getInstance().OnLogout();
	    }

	    public void _Pay(IParam param)
	    {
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
	            // PayFailed then carries the order's extrasParams, or null when the order itself
	            // is missing.
	            onPayFailed(result);
	            return;
	        }

			SelroToriOS.getInstance().Pay(orderInfo, gameRoleInfo);
	    }


	    public void _ExitGame(IParam param)
	    {
	        // The platform's own confirmation is used when it has one; otherwise the tips dialog
	        // calls back onShowTipsOK or onShowTipsCancel by name.
	        if (SelroToriOS.getInstance().HasExitConfirm())
	        {
	            SelroToriOS.getInstance().ExitGame();
	        }
	        else
	        {
	            SelroToriOS.getInstance().ShowTips("提示", "是否退出游戏", "退出", "取消", "onShowTipsOK",
	                "onShowTipsCancel");
	        }
	    }

    public void ReCheck()
    {
        // Triggers a login request only when the iOS bridge reports no login.
        if (!SelroToriOS.getInstance().IsLogin())
        {
            _Login(null);
        }
    }
       
	}
}

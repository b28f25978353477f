// Stands in for QuickSDK (sign-in, pay): keeps the user it is given, reaches no service; nobody signs in or pays.
using UnityEngine;

namespace quicksdk
{
	public class QuickSDK
	{
		static QuickSDK s_instance;
		UserInfo m_user;

		public static QuickSDK getInstance() => s_instance ?? (s_instance = new QuickSDK());

		public UserInfo UserInfo() => m_user;
		public void UserInfo(UserInfo userInfo) => m_user = userInfo;
		public bool IsLogin() => m_user != null;
		public int channelType() => 0;
		public bool isChannelHasExitDialog() => false;

		// The sign-in screen would open here; no one ever signs in on it, so no callback follows.
		public void login() { }
		public void logout() => m_user = null;
		// The channel's pay screen would open here; the order is never paid, so no callback follows.
		public void pay(OrderInfo orderInfo, GameRoleInfo roleInfo) { }
		// The channel's exit would run here; there is none.
		public void exit() { }
		// A dialog whose buttons call back by method name; none is shown.
		public void ShowTips(string title, string content, string okText, string cancelText, string okMethod, string cancelMethod) { }
	}

	// The object that receives the SDK's results.
	public abstract class QuickSDKListener : MonoBehaviour
	{
		public abstract void onInitSuccess();
		public abstract void onInitFailed(ErrorMsg message);
		public abstract void onLoginSuccess(UserInfo userInfo);
		public abstract void onLoginFailed(ErrorMsg errMsg);
		public abstract void onSwitchAccountSuccess(UserInfo userInfo);
		public abstract void onLogoutSuccess();
		public abstract void onLogoutFailed();
		public abstract void onPaySuccess(PayResult payResult);
		public abstract void onPayFailed(PayResult payResult);
		public abstract void onPayCancel(PayResult payResult);
		public abstract void onExitSuccess();
		public abstract void onExitFailed();
		public abstract void onShowTipsOK();
		public abstract void onShowTipsCancel();
	}
}

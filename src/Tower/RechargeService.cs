/*
 * Sends a payment-check request to the game server and, on a response whose result is exactly
 * "ok", rebuilds a PurchaseVO from the JSON in res.param and hands it to PayComplete on the SDK
 * singleton; other results are only logged.
 */
using UnityEngine;

namespace Tower
{
	public class RechargeService
	{
		private static RechargeService instance;
		public static RechargeService GetInstance()
		{
			if (instance == null) {
				instance = new RechargeService();
			}
			return instance;
		}

		public void InitService() {
			Global.g_eventDispatcher.AddEventListener(EEventID.RECHARGE_EVENT, _ResCheckRecharge, this);
		}
		public void ReqCheckRecharge(string data,string param) {
			// payId is always sent as -1; data and param pass through from the caller unchanged.
			byte[] net_buf = MessageTools.Serialize<Message.ReqCheckRecharge>(new Message.ReqCheckRecharge(){payId = -1, data = data, 
				param = param});
			NetworkManager.GetInstance().SendToGame(1312207, net_buf);
		}

		private void _ResCheckRecharge(IParam obj) {
			Tower.StaticParam.CNetworkByte net_byte = obj as StaticParam.CNetworkByte;
			Message.ResCheckRecharge res = MessageTools.deserialize<Message.ResCheckRecharge>(net_byte.m_content, net_byte.m_len);
			if (res.result == "ok") {
				PurchaseVO purchase = new PurchaseVO();
				// res.param must parse to a JSON object; fields are read by key, with the text
				// ones through ToString and the numeric ones through AsInt.
				SimpleJSON.JSONClass json = SimpleJSON.JSONNode.Parse(res.param) as SimpleJSON.JSONClass;
				purchase.proudctId = json["proudctId"].ToString();
				purchase.currencyType = json["currencyType"].AsInt;
				purchase.orderId = json["orderId"].ToString();
				purchase.extrasParams = json["extrasParams"].ToString();
				purchase.roleId = json["roleId"].ToString();
				purchase.serverName = json["serverName"].ToString();
				purchase.num = json["num"].AsInt;
				purchase.price = json["price"].AsInt;
				PGMPSDK.getInstance().PayComplete(purchase);
			}
			else {
				Debug.LogError("支付验证失败暂时不处理");
			}
		}
	}
}

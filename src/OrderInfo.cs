using UnityEngine;

public class OrderInfo{
	public string goodsID;
	public string goodsName;
	public string goodsDesc;
	public string extrasParams;
	public string quantifier;
	public string cpOrderID;   //游戏订单号，用于sdk订单验证
	public string callbackUrl; //验签回调地址
	/// <summary>
	/// CALBEBEX.Pay multiplies this by 0.1 in place before sending it.
	/// </summary>
	public double price;         //每件商品的价格
	public double amount;        //总需支付金额 （元）
    public int count;           //商品的数量
	
}

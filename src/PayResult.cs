/// <summary>
/// Payment result fields; CALBEBEX._Pay builds one with orderId "-1" when the order or role is
/// missing.
/// </summary>
public class PayResult{
	public string orderId;
	public string cpOrderId;
	public string extraParam;
}

/// <summary>
/// 角色信息 (上报给 SDK, 支付时随订单传入); 与 OrderInfo/PayResult/UserInfo 同为 SDK 的数据类.
/// </summary>
public class GameRoleInfo
{
	/// <summary>
	/// All fields are strings, numeric ones included, so callers format numbers before filling
	/// them.
	/// </summary>
	public string serverName;
	public string serverID;
	public string gameRoleName;
	public string gameRoleID;
	public string gameRoleBalance;
	public string vipLevel;
	public string gameRoleLevel;
	public string partyName;
	public string roleCreateTime;
	public string type;

	/// <summary>
	/// Lists every field as name:value in declaration order; a null field prints as empty.
	/// </summary>
	public override string ToString()
	{
		return string.Format("serverName:{0} serverID:{1} gameRoleName:{2} gameRoleID:{3} gameRoleBalance:{4} vipLevel:{5} gameRoleLevel:{6} partyName:{7} roleCreateTime:{8} type:{9}",
			serverName, serverID, gameRoleName, gameRoleID, gameRoleBalance, vipLevel, gameRoleLevel, partyName, roleCreateTime, type);
	}
}

/*
 * Logged-in user record whose Equals compares uid, userName and token by value; the inherited
 * errMsg is ignored.
 */
using System;

public class UserInfo : ErrorMsg
{
	public String uid;                 //用户的ID
	public String userName;   //用户账号名称，如无请填写uid
	public String token;           //SDK用户登录验证Token

	public override bool Equals(object obj)
	{
		if (!(obj is UserInfo))
		{
			return false;
		}
		UserInfo info = (UserInfo)obj;
		return uid.Equals(info.uid) && userName.Equals(info.userName) && token.Equals(info.token);
	}
}

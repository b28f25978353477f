/*
 * Plain data holders for chat: per-channel timing values, a serializable chat message record,
 * event parameters that wrap a chat message or a keyed text record, and a serializable list of
 * contacts.
 */
using System;
using System.Collections.Generic;
using Message;
using UnityEngine;
namespace Tower
{
	public class ChannelData
	{
		public long m_lastTime;
		public long m_countDown;
		public ChannelData()
		{
			
		}
	}
	/// <summary>
	/// String fields default to empty strings rather than null, location starts at 1 and isShowMsg
	/// at true. A freshly built record is therefore usable without filling every field.
	/// </summary>
	[Serializable]
	public class ChatDataJson
	{
		public int occupation;
		public int vipLevel;
		public int level;
		public int guildJob;
		public int fashionType;
		public int IconType;
		public int channel;
		public int msgType;
		public bool isMarquee;
		public int marqueeType;
		public bool isRichText;
		public int broadcast;
		public int effectId;
		public int entityId;
		public string senderId = string.Empty;
		public string name = string.Empty;
		public string strContent = string.Empty;
		public string strMarqueeContent = string.Empty;
		public int location = 1;
		public string receiverId = string.Empty;
		public bool isShowMsg = true;
		public string receiverName = string.Empty;
		public ChatDataJson()
		{
			
		}
	}
	/// <summary>
	/// Implements IParam so a chat message and its reading flag can travel through event
	/// dispatchers.
	/// </summary>
	public class CChatParam : IParam
	{
		public KChatData m_chatData;
		public bool m_isReading;
		public CChatParam()
		{
			
		}
	}
	public class CChatRecord : IParam
	{
		public string m_key = string.Empty;
		public string m_content = string.Empty;
		public CChatRecord()
		{
			
		}
	}
	/// <summary>
	/// The contact list starts empty rather than null.
	/// </summary>
	[Serializable]
	public class ContactList
	{
		public List<FriendData> m_contactList = new List<FriendData>();
		public ContactList()
		{
			
		}
	}
}

// Stands in for the YouMe IM SDK (YIMEngine): it keeps the rooms it is told to join and reaches no
// service, so no message ever arrives.
using System.Collections.Generic;

namespace YIMEngine
{
	public enum ErrorCode { Success = 0 }

	public enum ChatType { Unknow = 0, PrivateChat = 1, RoomChat = 2 }

	public class IMAPI
	{
		static IMAPI s_instance;

		readonly HashSet<string> m_rooms = new HashSet<string>();
		bool m_paused;
		ulong m_lastRequestId;

		public static IMAPI Instance() => s_instance ?? (s_instance = new IMAPI());

		public ErrorCode JoinChatRoom(string roomID)
		{
			m_rooms.Add(roomID);
			return ErrorCode.Success;
		}

		public ErrorCode LeaveChatRoom(string roomID)
		{
			m_rooms.Remove(roomID);
			return ErrorCode.Success;
		}

		// Hands out a request id; the text goes nowhere.
		public ErrorCode SendTextMessage(string recvID, ChatType chatType, string msgContent, ref ulong requestID)
		{
			requestID = ++m_lastRequestId;
			return ErrorCode.Success;
		}

		public void OnPause(bool pauseReceiveMessage) => m_paused = true;
		public void OnResume() => m_paused = false;
	}
}

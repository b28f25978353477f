// Stands in for the YouMe IM SDK (YIMEngine): the game names only its ErrorCode.Success.
namespace YIMEngine
{
	public enum ErrorCode { Success = 0 }
}

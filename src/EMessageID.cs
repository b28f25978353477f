/// <summary>
/// Ids of in-process messages put on the game queue with MessageHandle.AddMsg. The values are
/// chosen: below the network ids, clear of the connect ids 1000-1011, with hundreds digit 1 so that
/// the C# side takes them.
/// </summary>
public enum EMessageID {
    HTTP_CHANGEOBSTACLE_FINISH_CALLBACK = 1101,  // chosen
    HTTP_SEEKPATH_FINISH_CALLBACK = 1102,        // chosen
}

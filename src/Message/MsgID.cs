namespace Message
{
    /// <summary>
    /// Ids of the map requests CMapService sends; each equals the nested MsgID of the contract it
    /// sends.
    /// </summary>
    public enum MsgID
    {
        MSG_REQ_START_MOVE = 101201,            // ReqStartMove
        MSG_REQ_STOP_MOVE = 101202,             // ReqStopMove
        MSG_REQ_USE_TRANSFRO_GATE = 101204,     // ReqUseTransfroGate
        MSG_REQ_FLY = 1011207,                  // ReqFly
    }
}

/// <summary>
/// Server answers listened for as EventIdSection.eventResIdStart + CommandID; each value is the
/// MsgID of the Message contract it names.
/// </summary>
public enum CommandID {
    CMD_RES_ESCORT_START = 1151102,             // ResStartEscort
    CMD_RES_ESCORT_END = 1151103,               // ResStopEscort
    CMD_RES_CHANGE_ROLEENTITYID = 1151105,      // ResChangeRoleEntityId
    CMD_RES_ESCORTEDITY_POSITION = 1151106,     // ResEscortPosition
}

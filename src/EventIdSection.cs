/// <summary>
/// Start of the event ids that server answers are dispatched under. Network events are dispatched
/// as (EEventID)msgId, so the section starts at 0 and eventResIdStart + CommandID is the message id.
/// </summary>
public enum EventIdSection {
    eventResIdStart = 0,
}

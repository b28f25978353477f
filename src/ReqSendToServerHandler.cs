/*
 * Pooled data carrier for one outgoing message. SendPackageProcessor reads it through the getters
 * and frames it, while Action only logs an error.
 */
using System;
class ReqSendToServerHandler : Handler {
    private int msgId;
    private int len;
    private byte[] content;
    private NetworkManager network;

    public ReqSendToServerHandler() {
    }

    public void SetParam(NetworkManager network, int msgId, int len, byte[] content) {
        this.msgId = msgId;
        // len, not content.Length, sets how many bytes get framed.
        this.len = len;
        this.content = content;
        this.network = network;
    }

    public override void Action() {
        Report.ReportError("发送消息Handler不允许直接执行!!!!");
    }

    public override HandlerCache.HandlerType GetHandlerType() {
        return HandlerCache.HandlerType.REQ_SEND;
    }

    internal int GetMsgId() {
        return msgId;
    }

    internal byte[] GetBytes() {
        return content;
    }

    internal int GetLen() {
        return len;
    }
}

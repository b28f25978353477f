/*
 * Pooled handler that, when the network worker runs it, closes the socket of the NetworkManager
 * given through SetParam.
 */
using System;
class ReqCloseSocketHandler : Handler {
    private NetworkManager network;

    public ReqCloseSocketHandler() {
    }

    public void SetParam(NetworkManager network) {
        this.network = network;
    }

    public override void Action() {
        network._ThreadCloseSocket();
    }

    public override HandlerCache.HandlerType GetHandlerType() {
        return HandlerCache.HandlerType.REQ_CLOSE;
    }
}

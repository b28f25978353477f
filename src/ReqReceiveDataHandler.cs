/*
 * Pooled handler that holds one asynchronous receive result. Action passes it to the manager,
 * which stamps the heartbeat time and hands the result to the socket's OnReceiveFinish.
 */
using System;
class ReqReceiveDataHandler : Handler {
    private IAsyncResult ar;
    private NetworkManager network;

    public ReqReceiveDataHandler(){}

    public void SetParam(NetworkManager network, IAsyncResult ar) {
        this.ar = ar;
        this.network = network;
    }

    public override void Action() {
        network._ThreadReceiveData(ar);
    }

    public override HandlerCache.HandlerType GetHandlerType() {
        return HandlerCache.HandlerType.REQ_RECEIVE;
    }
}

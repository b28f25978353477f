/*
 * Pooled handler that carries one connection request. SetParam stores the target, the owning
 * NetworkManager and the three callbacks. Action, run on the network worker, passes them to
 * _ThreadHandleConnectTo.
 */
using System;

class ReqConnectToServerHandler : Handler {
    private string address;
    private int port;
    private Action<int, string> connectCallback = null;
    private Action<int, string> disconnectCallback = null;
    private Action<int, byte, byte[], string, int> receiveCallback;

    private NetworkManager network;

    public ReqConnectToServerHandler() {
    }

    /// <summary>
    /// Every field is overwritten, so a reused handler carries nothing from its previous request;
    /// SetParam must be called before Action.
    /// </summary>
    public void SetParam(NetworkManager network, string address, int port, Action<int, string> connectCallback, Action<int, string> disconnectCallback, Action<int, byte, byte[], string, int> receiveCallback) {
        this.address = address;
        this.port = port;
        this.connectCallback = connectCallback;
        this.disconnectCallback = disconnectCallback;
        this.receiveCallback = receiveCallback;
        this.network = network;
    }

    // 调用network对象执行操作
    public override void Action() {
        network._ThreadHandleConnectTo(address, port, connectCallback, disconnectCallback, receiveCallback);
    }

    public override HandlerCache.HandlerType GetHandlerType() {
        return HandlerCache.HandlerType.REQ_CONNECT;
    }


}

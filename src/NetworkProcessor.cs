//------------------------------
//工作线程
public class NetworkProcessor : BaseHandlerProcessor {
    private NetworkManager network;

    /// <summary>
    /// Three minutes, in milliseconds.
    /// </summary>
    private readonly int HEART_BEAT_TIME = 180*1000;

    public NetworkProcessor(NetworkManager network) : base("net-processor") {
        this.network = network;
    }

    #region 客户端心跳

    /// <summary>
    /// 0 means nothing has been received since start or since the last timeout, and it turns the
    /// check off.
    /// </summary>
    private long m_lastReceiveHeartBeat;

    protected override void OnBeforeThreadIdle() {
        base.OnBeforeThreadIdle();

        _CheckIsDisconnect();
    }

    public void SetHeartBeat(long time) {
        m_lastReceiveHeartBeat = time;
    }

    private void _CheckIsDisconnect() {
        if (m_lastReceiveHeartBeat != 0L) {
            long cur = TimeUtils.currentMilliseconds(checkServer: false, haveMillSeconds: true);
            // Example: with the last receive at 1,000,000 ms, a check at 1,180,001 ms exceeds
            // 180,000 and closes the socket. CloseSocket submits a close handler back to this
            // worker, so the close runs on a later pass.
            if (cur - m_lastReceiveHeartBeat > HEART_BEAT_TIME) {
                Report.ReportError("客户端心跳检测失败:关闭网络!");
                network.CloseSocket();
                m_lastReceiveHeartBeat = 0L;
            }
        }
    }
    #endregion
}

/*
 * Batches outgoing messages into an 8 KB buffer on its own thread and hands each batch to
 * NetworkManager.Send. Each loop pass first copies any tail left from a package that did not fit.
 * It then drains REQ_SEND handlers from the queue, encoding each with a 20-byte header into a
 * buffer from NetCacheAlloctor, and sends what it gathered. Every five seconds it also queues a
 * timestamp message through NetworkManager.SendTo, which lands back in this processor's own queue.
 */
using System;

//发送消息处理器
public class SendPackageProcessor : BaseHandlerProcessor {
    //每次发送的最大包大小
    private static readonly int MAX_SEND_SIZE= 1024 * 8;

    private static readonly int SEND_PING_TIME = 5;

    /// <summary>
    /// Number of bytes already placed in m_sendOnceBuffer for the current batch.
    /// </summary>
    private int m_sendOnceSize;
    private byte[] m_sendOnceBuffer = new byte[MAX_SEND_SIZE];
    private NetCacheAlloctor m_allocator;

    /// <summary>
    /// Tail of a package split across batches: the allocator buffer, the bytes still to copy, and
    /// where the next copy starts in it.
    /// </summary>
    private byte[] m_remainBuffer;
    private int m_remainBufferSize;
    private int m_remainBufferIdx;

    private long m_lastPingTime;

    /// <summary>
    /// The struct only holds values. _EncodePackage writes each field by hand, so its memory layout
    /// does not affect the bytes sent.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	private struct PackageHead
	{
        public int Length;          //整包长度	
        public long Times;          //发送时间戳
        public int Magic;           //用来过滤非法的包
        public int MsgId;           //消息ID
	};

    private NetworkManager network;
    /// <summary>
    /// Instance counter, so each processor numbers its packages on its own; it starts at 988 and
    /// goes up by one per package.
    /// </summary>
    int Magic = 988;

    public SendPackageProcessor(NetworkManager network) : base("send-package-processor") {
        this.network = network;
        m_allocator = new NetCacheAlloctor();
        m_allocator.Init(512, 32, 32, 10);
    }

    protected override void _threadMain(object obj) {
        while (m_running) {
            try {
                // 如果当前有剩余的buffer，则需要
                if (m_remainBuffer != null && m_remainBufferSize > 0) {
                    // A partial copy fills the batch to MAX_SEND_SIZE. The drain loop below
                    // therefore runs only after the tail has been copied completely, which keeps
                    // packages in order.
                    int remainSendSize = MAX_SEND_SIZE - m_sendOnceSize;
                    if (m_remainBufferSize > remainSendSize) {
                        Array.Copy(m_remainBuffer, m_remainBufferIdx, m_sendOnceBuffer, m_sendOnceSize, remainSendSize);
                        m_remainBufferSize -= remainSendSize;
                        m_remainBufferIdx += remainSendSize;
                        m_sendOnceSize += remainSendSize;
                    }
                    else {
                        Array.Copy(m_remainBuffer, m_remainBufferIdx, m_sendOnceBuffer, m_sendOnceSize, m_remainBufferSize);
                        m_sendOnceSize += m_remainBufferSize;
                        // The tail's buffer goes back to the allocator only after its last bytes
                        // have been copied.
                        m_allocator.Free(m_remainBuffer);
                        m_remainBufferSize = 0;
                        m_remainBufferIdx = 0;
                    }
                }

                while (m_sendOnceSize < MAX_SEND_SIZE) {
                    Handler h = null;
                    lock (m_queue) {
                        if (m_queue.Count > 0) {
                            h = m_queue.Dequeue();
                        }
                    }

                    if (h == null) break;

                    if (h.GetHandlerType() == HandlerCache.HandlerType.REQ_SEND) {
                        ReqSendToServerHandler reqHandler = h as ReqSendToServerHandler;
                        int sendSize = 0;
                        // sendSize, not the array's length, is the number of valid bytes in the
                        // encoded buffer.
                        byte[] byteContent = _EncodePackage(reqHandler.GetMsgId(), reqHandler.GetBytes(), reqHandler.GetLen(), out sendSize);
                        int remainSendSize = MAX_SEND_SIZE - m_sendOnceSize;
                        // 编码后的数据，如果比剩下来的字节数还大，那么会出现剩余。
                        // 但如果大到比MAX_SEND_SIZE还大，那么一个MAX_SEND_SIZE装不下该消息包
                        // 所以需要小心处理，暂时先保证不出现这种包。
                        if (sendSize > remainSendSize) {
                            // Example: with 8000 bytes batched and a 500-byte package, 192 bytes
                            // fill the batch and 308 are kept as the tail for the next pass.
                            Array.Copy(byteContent, 0, m_sendOnceBuffer, m_sendOnceSize, remainSendSize);
                            m_sendOnceSize += remainSendSize;
                            m_remainBuffer = byteContent;
                            m_remainBufferSize = sendSize - remainSendSize;
                            m_remainBufferIdx += remainSendSize;
                        }
                        else {
                            Array.Copy(byteContent, 0, m_sendOnceBuffer, m_sendOnceSize, sendSize);
                            m_sendOnceSize += sendSize;
                            m_allocator.Free(byteContent);
                        }
                    }
                    else {
                        // Other handler types are reported and dropped.
                        Report.ReportError("发送线程中存在非ReqSendHandler: " + h.GetHandlerType());
                    }
                }

                // 1.1 将消息包发送
                if (m_sendOnceSize > 0) {
                    network.Send(m_sendOnceBuffer, m_sendOnceSize);
                    m_sendOnceSize = 0;
                }

                long currentMilliSeconds = TimeUtils.currentMilliseconds(checkServer: false, haveMillSeconds: true);
                if (currentMilliSeconds - m_lastPingTime >= SEND_PING_TIME*1000) {
                    m_lastPingTime = currentMilliSeconds;
                    // The ping goes into this processor's own queue, so it is framed and sent on a
                    // following pass. That pass starts at once because this branch skips the
                    // sleep.
                    network.SendTo(998198, sizeof(long), BitConverter.GetBytes(BigEndian.ToBigEndian(currentMilliSeconds)));
                }
                else {
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception e) {
                // A failure in one pass is reported, and the loop keeps running while m_running
                // stays true.
                Report.ReportError(e.ToString());
            }
        }
    }

    private byte[] _EncodePackage(int msgId, byte[] data, int len, out int sendSize) {
        byte[] bytes;
        PackageHead ph = new PackageHead();
        ph.Times = TimeUtils.currentMilliseconds(checkServer: false, haveMillSeconds: true);
        ph.MsgId = msgId;
        ph.Magic = Magic ++;
        ph.Magic ^=  988<<16;
        // Length counts the 20 header bytes (4 for length, 8 for time, 4 for magic, 4 for id), so
        // a 10-byte body gives a Length of 30.
        ph.Length = 20 + len;
        // For the first package with a 10-byte body, this gives 988 ^ (988 << 16) ^ 30.
        ph.Magic ^=  ph.Length;

        bytes = m_allocator.Alloc(ph.Length);

        int idx = 0;
        // Each field goes through BigEndian.ToBigEndian before BitConverter.GetBytes, in the order
        // length, time, magic, id.
        Array.Copy(BitConverter.GetBytes(BigEndian.ToBigEndian(ph.Length)),  0, bytes, idx, 4); idx += 4;
        Array.Copy(BitConverter.GetBytes(BigEndian.ToBigEndian(ph.Times)),   0, bytes, idx, 8); idx += 8;
        Array.Copy(BitConverter.GetBytes(BigEndian.ToBigEndian(ph.Magic)),   0, bytes, idx, 4); idx += 4;
        Array.Copy(BitConverter.GetBytes(BigEndian.ToBigEndian(ph.MsgId)),   0, bytes, idx, 4); idx += 4;

        Array.Copy(data, 0, bytes, idx, len);
        sendSize = ph.Length;

        return bytes;
    }
}

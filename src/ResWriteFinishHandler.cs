/*
 * Handler for the RES_SEND type; SetParam stores an asynchronous result and Action only logs an
 * error.
 */
using System;

public class ResWriteFinishHandler : Handler {
    private IAsyncResult ar;

    public ResWriteFinishHandler() {}

    public void SetParam(IAsyncResult ar) {
        this.ar = ar;
    }

    public override void Action() {
        Report.ReportError("同步阻塞发送，该Handler已经废弃!!");
    }

    public override HandlerCache.HandlerType GetHandlerType() {
        return HandlerCache.HandlerType.RES_SEND;
    }
}

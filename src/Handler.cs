/// <summary>
/// Unit of work run on a BaseHandlerProcessor thread. Handlers are pooled by HandlerCache under the
/// type GetHandlerType returns, and the processor hands each one back there after Action.
/// </summary>
public abstract class Handler {
    public abstract void Action();

    public abstract HandlerCache.HandlerType GetHandlerType();
}

/// <summary>
/// Turns server responses about pets, mounts and the outfit ('Beauty') system into client-side
/// events: InitService subscribes seven handlers on the global dispatcher with this service as
/// owner, and UninitService drops them all in one call. Each handler expects its parameter to be a
/// CNetworkByte, deserializes m_content with length m_len into the matching Message type, copies
/// the entity id and one changed field into an event parameter, and dispatches it. Pet and outfit
/// handlers borrow a cached parameter object and return it right after dispatch, while the three
/// mount handlers write into the shared static MountEventParam.
/// </summary>
public class CPetAndMountService
{
	protected static CPetAndMountService _instance;
	
	public static CPetAndMountService GetInstance()
	{
		if (_instance == null)
		{
			_instance = new CPetAndMountService();
		}
		
		return _instance;
	}
	
	public void InitService()
	{
		Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ResSetPetActive, _ResSetPetActive, this); 
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ResChangePetShape, _ResChangePetShape, this);

        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ResChangeMountShape, _ResChangeMountShape, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ResSetMountState, _ResSetMountState, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ResChangePetMountShape, _ResChangePetMountShape, this);
		
		//时装
		Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ResSetBeautyActive, _ResSetBeautyActive, this);
		Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ResChangeBeautyShape, _ResChangeBeautyShape, this);
	}

    public void UninitService()
	{
        // Removes every listener registered with this instance as owner, which covers all seven
        // added by InitService.
        Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
	}
	
	//时装激活
	private void _ResSetBeautyActive(Tower.IParam p)
	{
		Tower.StaticParam.CNetworkByte net_byte = p as Tower.StaticParam.CNetworkByte;
		Message.ResSetBeautyActive res = MessageTools.deserialize<Message.ResSetBeautyActive>(net_byte.m_content, net_byte.m_len);
		// Only isActive and entityId are written here, so listeners of BeautyActive should rely on
		// just these two fields.
		ValkyrieBeauty.CBeautyStateChangeParam tempParam = Tower.CClassCacheManager.New<ValkyrieBeauty.CBeautyStateChangeParam>();
		tempParam.isActive = res.active;
		tempParam.entityId = res.entityId;
		Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.BeautyActive,tempParam);
		// The object goes back to the cache as soon as DispatchEvent returns, so a listener must
		// copy what it needs rather than keep the reference.
		Tower.CClassCacheManager.Delete(tempParam);
	}
	//时装改变
	private void _ResChangeBeautyShape(Tower.IParam p)
	{
		Tower.StaticParam.CNetworkByte net_byte = p as Tower.StaticParam.CNetworkByte;
		Message.ResChangeBeautyShape res = MessageTools.deserialize<Message.ResChangeBeautyShape>(net_byte.m_content, net_byte.m_len);
		ValkyrieBeauty.CBeautyStateChangeParam tempParam = Tower.CClassCacheManager.New<ValkyrieBeauty.CBeautyStateChangeParam>();
		tempParam.shapeId = res.shapeId;
		tempParam.entityId = res.entityId;
		Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.BeautyShapeChange,tempParam);
		Tower.CClassCacheManager.Delete(tempParam);
	}
	//宠物激活
    protected void _ResSetPetActive( Tower.IParam p)
    {
        Tower.StaticParam.CNetworkByte net_byte = p as Tower.StaticParam.CNetworkByte;
        Message.ResSetPetActive res = MessageTools.deserialize<Message.ResSetPetActive>(net_byte.m_content, net_byte.m_len);
		// Same cached-object pattern as the outfit handlers: isActive and entityId are filled for
		// PetActive, and the object is deleted once dispatch returns.
		CPet.CPetStateChangeParam tempParam = Tower.CClassCacheManager.New<CPet.CPetStateChangeParam>();
		tempParam.isActive = res.active;
		tempParam.entityId = res.entityId;
		Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.PetActive,tempParam);
		Tower.CClassCacheManager.Delete(tempParam);

    }
	//宠物外形改变
    protected void _ResChangePetShape(Tower.IParam p)
    {
        Tower.StaticParam.CNetworkByte net_byte = p as Tower.StaticParam.CNetworkByte;
        Message.ResChangePetShape res = MessageTools.deserialize<Message.ResChangePetShape>(net_byte.m_content, net_byte.m_len);
		CPet.CPetStateChangeParam tempParam = Tower.CClassCacheManager.New<CPet.CPetStateChangeParam>();
		tempParam.shapeId = res.shapeId;
		tempParam.entityId = res.entityId;
		Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.PetShapeChange,tempParam);
		Tower.CClassCacheManager.Delete(tempParam);
    }

    protected void _ResChangeMountShape(Tower.IParam p)
    {
		Tower.StaticParam.CNetworkByte net_byte = p as Tower.StaticParam.CNetworkByte;
		Message.ResChangeMountShape res = MessageTools.deserialize<Message.ResChangeMountShape>(net_byte.m_content, net_byte.m_len);
		// MountEventParam is one shared static object; this handler sets entityId and shapeId but
		// leaves isOn as the last mount handler wrote it, so MountShapeChange listeners should
		// read only these fields.
		Tower.StaticParam.MountEventParam.entityId = res.entityId;
		Tower.StaticParam.MountEventParam.shapeId = res.shapeId;
		Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.MountShapeChange,Tower.StaticParam.MountEventParam);
    }

    protected void _ResSetMountState(Tower.IParam p)
    {
		Tower.StaticParam.CNetworkByte net_byte = p as Tower.StaticParam.CNetworkByte;
		Message.ResSetMountState res = MessageTools.deserialize<Message.ResSetMountState>(net_byte.m_content, net_byte.m_len);
		// Writes isOn but not shapeId, so after a shape change the shared param still carries the
		// earlier shapeId; MountStateChange listeners should use only entityId and isOn.
		Tower.StaticParam.MountEventParam.entityId = res.entityId;
		Tower.StaticParam.MountEventParam.isOn = res.isOn;
		Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.MountStateChange,Tower.StaticParam.MountEventParam);

    }
    //坐骑宠物叠加
    private void _ResChangePetMountShape(Tower.IParam p)
    {
		Tower.StaticParam.CNetworkByte net_byte = p as Tower.StaticParam.CNetworkByte;
		Message.ResChangePetMountShape res = MessageTools.deserialize<Message.ResChangePetMountShape>(net_byte.m_content, net_byte.m_len);
		// Fills the same two fields of MountEventParam as the mount-shape handler but raises
		// PetMountShapeChange, so listeners tell the two apart by event id, not by the parameter.
		Tower.StaticParam.MountEventParam.entityId = res.entityId;
		Tower.StaticParam.MountEventParam.shapeId = res.shapeId;
		Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.PetMountShapeChange,Tower.StaticParam.MountEventParam);

    }
}

/*
 * Carries the entity and AI type that CAIBase.FakeCtr reads.
 */
namespace Tower
{
	// AI控制参数
	public class CAICtrParam : IParam
	{
		public CEntity entity;
		public EAIType aiType;
	}
}

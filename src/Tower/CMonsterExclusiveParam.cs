/*
 * Event parameter pairing an entity id with an exclusive role name.
 */
namespace Tower
{
    public class CMonsterExclusiveParam : IParam
    {
        public int entityId;

        public string exclusiveRoleName;

        public CMonsterExclusiveParam()
        {
        }
    }
}

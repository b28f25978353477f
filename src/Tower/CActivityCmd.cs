/*
 * Base command that is always allowed to run and does nothing until overridden.
 */
namespace Tower
{
    public class CActivityCmd : IClassCache
    {
        public virtual bool CanRunCmd(CActivity activity)
        {
            return true;
        }
        public virtual void RunCmd(CEntity entity)
        {

        }
    }
}

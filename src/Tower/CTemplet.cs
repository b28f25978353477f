/*
 * Holds the template id for template-based objects, which is reset to 0 on each pool reuse, and
 * provides empty InitTemplate and InitInstance hooks for subclasses.
 */
using Data.Beans;
using Data.Containers;

namespace Tower
{
    public class CTemplet : IClassCache
    {
        private object m_nTemplateID;//模板id

        public CTemplet()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_nTemplateID = 0;
        }

        //根据不同的模板类型的数据初始化实例
        public virtual void InitTemplate(object data)
        {
        }

        //根据实例化数据去处理
        public virtual bool InitInstance(object data)
        {
            return true;
        }


        public object GetTemplateID()
        {
            return m_nTemplateID;
        }

        public T GetTemplateID<T>()
        {
            // Unboxes the stored id, so T must match it exactly: a boxed int read as long throws
            // InvalidCastException.
            return (T)m_nTemplateID;
        }

        public void SetTemplateID(object id)
        {
            m_nTemplateID = id;
        }
    }
}

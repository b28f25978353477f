/*
 * Wraps three untyped objects as an IParam; readers cast each back.
 */
namespace Tower
{
    public class ThreeParam : IParam
    {
        public object value1;
        public object value2;
        public object value3;
    }
}

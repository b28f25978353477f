/*
 * Wraps one untyped object as an IParam; readers cast it back.
 */
namespace Tower
{
    public class OneParam : IParam
    {
        public object value;
    }
}
